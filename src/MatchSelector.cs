using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The match selector window: one toggle per match type (matchToggles[i] picks matchTypeIds[i]),
/// each showing its description text. Continue goes on to the price form.
/// </summary>
public class MatchSelector : MonoBehaviour
{
	public MsgNewMatchForms form = null;
	public Window window = null;

	public ListElement listElement = null;
	public ScrollViewElement scrollView = null;
	public VerticalScrollbarElement vertScrollBar = null;

	public TextMeshProUGUI matchDuplicateText = null;
	public TextMeshProUGUI matchEliminationText = null;
	public TextMeshProUGUI matchPrivate1Text = null;
	public TextMeshProUGUI matchPrivate2Text = null;
	public TextMeshProUGUI matchPrivate3Text = null;
	public TextMeshProUGUI matchPrivate4Text = null;
	public TextMeshProUGUI matchPrivate5Text = null;
	public TextMeshProUGUI matchPrivate6Text = null;
	public TextMeshProUGUI matchPractice1Text = null;
	public TextMeshProUGUI matchPractice2Text = null;
	public TextMeshProUGUI matchPractice3Text = null;
	public TextMeshProUGUI matchPractice4Text = null;
	public TextMeshProUGUI matchPractice5Text = null;
	public TextMeshProUGUI matchPractice6Text = null;

	public Toggle[] matchToggles = null;
	public int[] matchTypeIds = null;

	public Button backButton = null;
	public Button continueButton = null;

	/// <summary>
	/// Clearing first means calling Init again does not stack handlers.
	/// </summary>
	public void Init()
	{
		foreach (Toggle toggle in matchToggles) {
			toggle.onValueChanged.RemoveAllListeners();
			toggle.onValueChanged.AddListener(ToggleChanged);
		}
		backButton.onClick.RemoveAllListeners();
		backButton.onClick.AddListener(() => form.DoCancel());
		continueButton.onClick.RemoveAllListeners();
		continueButton.onClick.AddListener(() => form.FinishSelectMatch());
	}

	/// <summary>
	/// The match type of the toggle that is on becomes the choice; with none on, Continue cannot be
	/// pressed.
	/// </summary>
	public void ToggleChanged(bool state)
	{
		bool anyOn = false;
		for (int i = 0; i < matchToggles.Length; i++) {
			if (matchToggles[i].isOn) {
				form.bldr.SetMatchTypeId(matchTypeIds[i]);
				anyOn = true;
			}
		}
		continueButton.interactable = anyOn;
	}
}
