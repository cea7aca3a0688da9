/*
 * Wraps a ButtonElement and offers helpers that rebind its click action, most of them to a
 * Dispatcher call for one player id. Each helper returns the button so calls can chain.
 */
using UnityEngine.Events;

public class HCButton {
	
	public HCButton(string name, Element parent, string label, UnityAction ua = null) {
		button = ButtonElement.Make(name, parent, label, ua);
	}

	public ButtonElement button { get; protected set; }

	public ButtonElement SetAction(UnityAction action) {
		return button.SetAction(action);
	}

	public ButtonElement ResumeMatch(string playerId) {
		// The dispatcher singleton is looked up inside the lambda, so it is read at click time,
		// while playerId is captured when the helper runs.
		return button.SetAction(() => { 
			Singleton<Dispatcher>.i.ResumeSpecificMatch(playerId);
		});
	}

	public ButtonElement EliminationHistory(string playerId) {
		return button.SetAction(() => { Singleton<Dispatcher>.i.EliminationHistory(playerId); });
	}

	public ButtonElement DuplicateHistory(string playerId) {
		return button.SetAction(() => { Singleton<Dispatcher>.i.DuplicateHistory(playerId); });
	}

	public ButtonElement PrivateHistory(string playerId) {
		return button.SetAction(() => { Singleton<Dispatcher>.i.PrivateHistory(playerId); });
	}

	public ButtonElement PracticeHistory(string playerId) {
		return button.SetAction(() => { Singleton<Dispatcher>.i.PracticeHistory(playerId); });
	}

}
