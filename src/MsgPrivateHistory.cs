/*
 * Lists every hand of a private match as a row, each with the hand number, the home player's
 * signed net, its two hole cards and a replay button. Both cycleRecaps and matchSnapshot must be
 * set before MakeMessageForm runs. The recaps supply the rows, and the snapshot's homeFinish
 * record supplies the player, user and team used in each replay id.
 */
using UnityEngine;
using UnityEngine.Events;

public class MsgPrivateHistory : MessageFormBuilderHC<MessageForm>
{
	public long expiresMillis;

    public MsgPrivateHistory() { }
	public PrivateSnapshot matchSnapshot
	{
		get; set; 
	}

	public CycleRecap[] cycleRecaps
	{
		get; set;
	}

	public CycleRecap lastRecap
	{
		get {
			// Reads the final recap; an empty array makes the index -1, which throws
			// IndexOutOfRangeException.
			return cycleRecaps[cycleRecaps.Length - 1];
		}
	}

    public override MessageForm MakeMessageForm()
    {
        try
        {
			Element body = BuildBase("Private History", "Hand History");
			
			// With no recaps the list stays empty and only the Back button is added.
			if (cycleRecaps.Length > 0)
			{
				for (int cIndex = 0; cIndex < cycleRecaps.Length; cIndex++)
				{
					Element row = AddListRow("Cycle Row").
						Configure(
						Configurations.verticalChildAlignMiddleCenter,
						Configurations.activateImage);

					PrivateSnapshot m = matchSnapshot;

					// The center panel holds the normal and extra panels. The cards panel nests
					// inside the normal panel and holds the hand label, hole cards and replay
					// button.
					PanelElement centerPanel = (PanelElement)new HCPanel("Center Panel", row).panel.
						Configure(Configurations.thirdRowWidth,
						Configurations.recapCenterPanelLayout).
						Configure("noImage");

					PanelElement normalPanel = (PanelElement)new HCPanel("Normal Panel", centerPanel).panel.
						Configure(Configurations.recapNormalPanelLayout).
						Configure("noImage");

					PanelElement extraPanel = (PanelElement)new HCPanel("Extra Panel", centerPanel).panel.
						Configure(Configurations.recapExtraPanelLayout).
						Configure("noImage");

					PanelElement cardsPanel = (PanelElement)new HCPanel("Cards Panel", normalPanel).panel.
						Configure(Configurations.verticalChildAlignMiddleCenter,
							Configurations.recapCardsPanelLayout).
						Configure("noImage");

					CycleRecap clp = cycleRecaps[cIndex];
					CompetitorPlace pl = clp.HomePlace();
					// True once the match has no more hands to play or is inactive; only then does
					// the replay offer the hidden camera, and "Hidden Cam" is added to the button
					// text.
					bool canHiddenCam = (!matchSnapshot.moreHandsToPlay || !matchSnapshot.active);

					string netStr = Utils.FormatWithSign(pl.net);

					// cycleNum is zero based, so cycle 2 is labeled "Hand 3", with the signed net
					// below it.
					new HCText("Hand Number", cardsPanel, "Hand " + (clp.cycleNum + 1).ToString() + "\n" + netStr, 300).
						text.Configure(Configurations.textAlignCenter);

					PanelElement holeSet = (PanelElement)new HCPanel("Hole Cards", cardsPanel).panel.
						Configure(Configurations.cardHistoryGridSize).Configure("noImage");
					new HCImage("Hole 0", holeSet, clp.hand.hole[0]);
					new HCImage("Hole 1", holeSet, clp.hand.hole[1]);

					string buttonText = string.Empty;
					UnityAction detailButtonAction = null;
					ReplayId repId = new ReplayId(m.homeFinish.playerId, m.series.id, clp.cycleNum,
							m.homeFinish.user.fbId, m.homeFinish.user.team.id, pl.net, null, null);
					ReplayDirector rd = new ReplayDirector(repId, null, true);
                    buttonText = ((canHiddenCam ? "Hidden Cam\n" : string.Empty) + "Replay");
                    // rd and canHiddenCam are declared inside the loop, so each button's lambda
                    // keeps its own hand's values.
                    detailButtonAction = () =>
                    Singleton<Dispatcher>.i.ReplayHandFromOutsideTable(rd.toJson(), false, canHiddenCam);

					var detailButton = (ButtonElement) new HCButton(
						"Hand Detail Button", cardsPanel,
						buttonText, detailButtonAction).button.
						Configure(Configurations.tallFormItemButtonSize).
						Configure("formItemButtonStyle");
					detailButton.label.Configure("formItemButtonFont");

				}
			}

			AddActionButton("Back", () => form.DoOkay());

			Configure(form.DoOkay);
			SingletonSerialize<WindowAdorner>.i.Adopt(this.window.gameObject, "formSet");
			AttachVerticalScrollbar();

			return form;
		}
		catch (System.Exception e)
		{
			if (this.formGO != null)
			{
				Object.Destroy(this.formGO);
			}
			throw e;
		}
	}
}
