/*
 * Builds the match selection window from a prefab rather than assembling elements one by one. It
 * then copies the prefab's form, list, scroll view and scrollbar into this builder's fields, so
 * the inherited Configure, AttachVerticalScrollbar and the cleanup in the catch block act on them.
 * Each match type's text block is filled from its game settings entry. The back button is hidden
 * when the scene depth is zero.
 */
using Measurement;
using UnityEngine;

public class MsgMatchSelector : MsgNewMatchFormsBuilder
{
	public MsgMatchSelector() { }

	public override MessageForm MakeMessageForm()
	{
		try
		{
			GameObject go = UIPrefabs.MakeGO("matchSelectorWindow", null);
			MatchSelector msElem = go.GetComponent<MatchSelector>();

			form = msElem.form;
			// Set early so the catch below can destroy the form if a later step throws.
			formGO = msElem.form.gameObject;

			listElement = msElem.listElement;
			scrollViewElement = msElem.scrollView;
			verticalScrollbarElement = msElem.vertScrollBar;

			msElem.form.bldr = this;
			msElem.form.window = msElem.window;
			msElem.window.form = msElem.form;
			// Parents the form under the window's transform, so it is laid out and moved with the
			// window.
			msElem.form.transform.SetParent(msElem.window.gameObject.transform);

			// Set the text
			msElem.matchDuplicateText.text = BuildDescription(User.gs.matchTypeDuplicate);
			msElem.matchPrivate1Text.text = BuildDescription(User.gs.matchTypePrivate1);
            msElem.matchPrivate2Text.text = BuildDescription(User.gs.matchTypePrivate2);
            msElem.matchPrivate3Text.text = BuildDescription(User.gs.matchTypePrivate3);
            msElem.matchPrivate4Text.text = BuildDescription(User.gs.matchTypePrivate4);
            msElem.matchPrivate5Text.text = BuildDescription(User.gs.matchTypePrivate5);
            msElem.matchPrivate6Text.text = BuildDescription(User.gs.matchTypePrivate6);
			msElem.matchEliminationText.text = BuildDescription(User.gs.matchTypeElimination);
			msElem.matchPractice1Text.text = BuildDescription(User.gs.matchTypePractice1);
			msElem.matchPractice2Text.text = BuildDescription(User.gs.matchTypePractice2);
			msElem.matchPractice3Text.text = BuildDescription(User.gs.matchTypePractice3);
			msElem.matchPractice4Text.text = BuildDescription(User.gs.matchTypePractice4);
			msElem.matchPractice5Text.text = BuildDescription(User.gs.matchTypePractice5);
			msElem.matchPractice6Text.text = BuildDescription(User.gs.matchTypePractice6);

			msElem.ToggleChanged(true);

			Debug.Log("SceneMgr depth is " + SceneMgr.CurrentDepth());
			if (SceneMgr.CurrentDepth() == 0)
			{
				msElem.backButton.gameObject.SetActive(false);
			}

			Configure(form.DoCancel);
			msElem.Init();
			AttachVerticalScrollbar();

			SingletonSerialize<WindowAdorner>.i.Adopt(
				msElem.window.gameObject, "formSet");

			return msElem.form;
		}
		catch (System.Exception e)
		{
			if (formGO != null)
			{
				Object.Destroy(formGO);
			}
			throw e;
		}
	}

    protected string BuildDescription(MatchType mt)
    {
        // Produces rich text: a white title and a blank line, then the description and bet text at
        // half size, with the bet text in white. The size and final color tags are not closed and
        // run to the end of the string.
        string ret = "<color=white>" + mt.title + "</color>\n\n" +
            "<size=50%>" + mt.description + "\n\n" +
			"<color=white>" + mt.betDesc;
        return ret;
	}
}
