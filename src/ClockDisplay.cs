using UnityEngine;
using TMPro;

/// <summary>
/// Counts down to a deadline on its element's text, as hours:minutes:seconds followed by the suffix,
/// and stops at zero.
/// </summary>
public class ClockDisplay : MonoBehaviour {

	public long deadlineMillis;
	public string suffix = "";

	protected void Update() {
		TextMeshProUGUI text = GetComponent<TextMeshProUGUI>();
		if (text == null) {
			return;
		}
		long seconds = System.Math.Max(0L, (deadlineMillis - Utils.NowMillis()) / 1000L);
		text.text = string.Format("{0}:{1:00}:{2:00}", seconds / 3600, (seconds / 60) % 60, seconds % 60) + suffix;
	}
}
