/*
 * Shows a summary of the match about to start, using the inherited matchTypeId and price, and lets
 * the player go back or confirm. Rows appear only when they have something to show: the prize row
 * when net prize is positive, one row per applicable bonus, and buy-in when price or fee is
 * nonzero. Confirm checks price plus casino fee against the non-negative gold balance. It opens
 * gold buying when the cost is higher, for example 500 plus 10 against 400, and otherwise starts
 * the match.
 */
using Measurement;
using UnityEngine;
using UnityEngine.Events;

public class MsgMatchConfirmation : MsgNewMatchFormsBuilder
{
    public MsgMatchConfirmation() { }

    protected void AddRow(Element parent, string label, string value)
    {
        // The row attaches itself to parent when built; the reference is not kept.
        DualDisplayRow row = new DualDisplayRow("Confirm Row", parent, label, value);
    }

    public override MessageForm MakeMessageForm()
    {
        try
        {
            Element body = BuildBase("Match Confirmation", "Match Confirmation").
                Configure(Configurations.tallVerticalSpacing);

            form.bldr = this;

            if (netPrize > 0)
            {
                AddRow(body, "Betting to Win", Utils.FormatPositiveNumber(netPrize) + " Gold Coins");
            }
            AddRow(body, "Match Type", matchType.title);

			foreach (BonusRecap bonus in User.data.ApplicableBonuses(price))
			{
				AddRow(body,"Bonus Opportunity", bonus.summary);
			}

            // With price 500 and fee 10 this yields the formatted price followed by "\nPlus 10
            // Gold Coins". With price 0 and fee 10 it yields only "10 Gold Coins". With both at
            // zero the string stays empty and the row is skipped.
            string priceAndFeeStr = string.Empty;
            if (price > 0)
            {
                priceAndFeeStr = Utils.FormatPositiveNumber(price) + " Gold Coins";
				priceAndFeeStr += form.bldr.matchType.casinoFee > 0 ?
					"\nPlus " + casinoFeeTerm : string.Empty;
            }
			else if (form.bldr.matchType.casinoFee > 0)
			{
				priceAndFeeStr = casinoFeeTerm;
			}

			if (priceAndFeeStr != string.Empty)
			{
				AddRow(body, "Total Buy In", priceAndFeeStr);
			}

			AddRow(body, "Play Until At Least", Utils.FormatTime(
				Utils.NowMillis() + MatchType.fromId(matchTypeId).minMillisToPlay, true));

            AddActionButton("Back", () => this.form.DoCancel());

            UnityAction confirm = () =>
            {
				if (form.bldr.price + form.bldr.matchType.casinoFee > User.data.goldBalanceNonNeg)
				{
					form.DoBuyGold(false);
				}
				else
				{
					form.DoNewMatch();
				}
            };
            AddActionButton("Confirm", confirm);
            Configure(form.DoCancel);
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
