/*
 * Drives the new-match message flow. Each step returns early while the curtain is up, works only
 * through the shared builder, and pushes the next message form with the builder's JSON. Choosing a
 * match normally leads to a price form, but two fixed id ranges skip it and go straight to agent
 * selection with a preset price. DoNewMatch then raises the curtain and sends the request.
 */
using UnityEngine;
using TMPro;

public class MsgNewMatchForms : MessageForm
{
    public MsgNewMatchFormsBuilder bldr;

    public void FinishSelectMatch() {
        if (SceneMgr.curtainUp) {
            return;
        }
        // For ids 11–16 and 21–26, FinishSelectPrice sets the price from a fixed minimum bet, so
        // no price form is shown.
        if ((bldr.matchTypeId >= 21 && bldr.matchTypeId <= 26) || (bldr.matchTypeId >= 11 && bldr.matchTypeId <= 16)) {
            // If this bet is in the price range, skip a step.
            FinishSelectPrice();
            return;
        }
        AddMsg((int)MsgTypes.newMatchSelectPrice, bldr.toNextFormJson());
    }

    public void FinishSelectPrice() {
        if (SceneMgr.curtainUp) {
            return;
        }

        // For any other id, the price already on the builder is kept.
        if (bldr.matchTypeId >= 21 && bldr.matchTypeId <= 26) {
            bldr.price = User.gs.matchTypePrivate1.minBet;
        } else if (bldr.matchTypeId >= 11 && bldr.matchTypeId <= 16) {
            bldr.price = User.gs.matchTypePractice1.minBet;
        }
        AddMsg((int)MsgTypes.newAgentSelect, bldr.toNextFormJson());
    }

    public void DoBuyGold(bool autoContinue = false)
    {
        if (SceneMgr.curtainUp) {
            return;
        }

        if (!THS.i.iapHandler.IsInitialized()) {
			ShowSystemMessage(User.userStrings.noPaymentsTryAgainMsgString, null, true, 0, string.Empty);
			return;
		}

        AddMsg((int)MsgTypes.BuyGold, bldr.toNextFormJson());
    }

    public void DoNewMatch()
    {
        if (SceneMgr.curtainUp) {
            return;
        }

        // The curtain is raised before the request starts, so further taps on any of these steps
        // return early.
        Table.foreignReplayDir = null;
        SceneMgr.ShowCurtain();
        THS.i.StartCoroutine(
            Api.NewMatch(
                bldr.matchTypeId,
                bldr.price,
                bldr.seriesId,
                bldr.matchType.casinoFee,
                bldr.matchType.casinoPct,
                Success.showInterstitial,
                Failure.pathsAfterSelectionAttempt(this)
            )
        );
    }
}
