/*
 * Lists each status level from the game settings list, in that list's order, as a row pairing the
 * level's full name with the lifetime gold it requires. Back and closing both call DoOkay.
 */
using UnityEngine;
using UnityEngine.Events;

public class MsgStatuses : MessageFormBuilderHC<MessageForm>
{
    public MsgStatuses() { }

	protected void AddRow(Element parent, string label, string value)
	{
		DualDisplayRow row = new DualDisplayRow("Status Row", parent, label, value);
	}

    public override MessageForm MakeMessageForm()
    {
        try
        {
			Element body = BuildBase("Statuses", "Status Levels");

			foreach(AchLevel lv in User.gs.achLevelList)
			{
				AddRow(body, lv.FullName(" "), "Lifetime Gold: " + Utils.FormatPositiveNumber(lv.minGold));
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
