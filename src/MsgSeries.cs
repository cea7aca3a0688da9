/*
 * Shows a chain of interstitial pages, one per entry in interSets. Each page's Continue builds and
 * shows the next page by calling MakeMessageForm with pass + 1. Pass 0 stores the sets and
 * completer in fields that later passes reuse, so the chain has to start at 0. On the last page,
 * Continue calls the completer instead of opening another page.
 */
using UnityEngine;
using UnityEngine.Events;

public class MsgSeries: MessageFormBuilderHC<MessageForm>
{
	protected InterstitialSet[] interSets;
	protected MsgSeriesCompleter completer;

    public MsgSeries() { }

    public override MessageForm MakeMessageForm()
    {
		// Returns null; pages are built only through the overload that takes a pass number.
		return null;
	}

    public MessageForm MakeMessageForm(int pass, bool asOverlay,
		InterstitialSet[] interSetsParam = null, MsgSeriesCompleter completerParam = null)
    {
		if (pass == 0)
		{
			interSets = interSetsParam;
			completer = completerParam;
		}
		// Past the last set there is no page: with three sets, pass 3 returns null.
		if (pass > interSets.Length - 1)
		{
			return null;
		}

        try
        {
			var primarySet = interSets[pass];
			bool isFinal = pass >= interSets.Length - 1;
            Element body = BuildBase("Interstitial", primarySet.title).
                Configure(Configurations.noVerticalPaddingSpacing);

			bool fbPromptNeeded = false;
			foreach (var chunk in primarySet.chunks) 
			{
				foreach (object m in chunk.msgs) 
				{
					try 
					{
						Interstitial inter = (Interstitial) m;
						Element listRow = AddListRow("Interstitial Row");
						inter.ExtendForm<MessageForm>(this, listRow);

						if (inter.Id() == (int) InterstitialType.FacebookPrompt)
						{
							fbPromptNeeded = true;
						}
					} 
					catch (System.Exception)
					{
						// A message that is not an Interstitial, or that throws while extending
						// the form, is skipped. Its list row may already have been added.
						continue;
					}
				}
			}

			if (asOverlay)
			{
				AddActionButton("Back", () => form.DoCancel());
			}

			if (fbPromptNeeded)
			{
				if (User.data.fbId == null || User.data.fbId == string.Empty)
				{
					AddActionButton("Connect With\nFacebook",
						() => MessageForm.ShowSystemMessage(User.userStrings.fbConnectString, 
						null, true, 5, "Connect With Facebook"));
				}
			}

			if (isFinal)
			{
				AddActionButton("Continue", () => completer());
			}
			else
			{
				AddActionButton("Continue", () =>
					MessageForm.ShowMessageForm(MakeMessageForm(pass + 1, asOverlay),
					null, true));
			}

			// Only overlay pages get a cancel handler and a Back button.
			System.Action seriesCancel = (asOverlay) ? form.DoCancel : (System.Action)null;
			Configure(seriesCancel);

			SingletonSerialize<WindowAdorner>.i.Adopt(
				this.window.gameObject, "formSet");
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
