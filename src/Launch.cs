using System.Collections.Generic;
using Facebook.Unity;
using JsonFx.Json;
using UnityEngine;

/// <summary>
/// Starts the game: opens the exchange with the server, registers a new player on the first run or
/// signs in the one kept on the device (the login form when the server refuses it), then resumes
/// the last match or shows the lobby.
/// </summary>
public class Launch : MonoBehaviour {
	protected LaunchStates state = LaunchStates.Starting;

	// The reply to Api.Init: the game's settings and texts.
	public class InitResult {
		public int resultCode;
		public InitBody resultBody;
	}

	public class InitBody {
		public GlobalSettings gs;
		public UserStrings userStrings;
	}

	public bool CurrStateIs(LaunchStates s) {
		return state == s;
	}

	protected virtual void Start() {
		EnsureFB();
		Begin();
	}

	public void Begin() {
		state = LaunchStates.Initializing;
		SceneMgr.ShowCurtain();
		THS.i.StartCoroutine(Api.Init(AfterInit, RetryAfter));
	}

	protected void AfterInit(string js) {
		InitResult result = JsonReader.Deserialize<InitResult>(js);
		User.gs = result.resultBody.gs;
		if (result.resultBody.userStrings != null) User.userStrings = result.resultBody.userStrings;

		state = LaunchStates.SigningIn;
		if (string.IsNullOrEmpty(Prefs.userId)) {
			THS.i.StartCoroutine(Api.Register(Success.loginToResumeOrLobby, RetryAfter));
		} else {
			THS.i.StartCoroutine(Api.UserState(Prefs.userId, false, AfterUserState, err => {
				// A refused player (unknown, or its token no longer good) signs in through the form.
				if (err.resultCode == -1) {
					SceneMgr.HideCurtain();
					MessageForm.ShowMessageOfType((int)MessageType.login, "{}");
				} else {
					RetryAfter(err);
				}
			}));
		}
	}

	protected void AfterUserState(string js) {
		UserStateBody body = Utils.deserialize<UserStateResult>(js).resultBody;
		User.Update(body.userData, body.userSettings, true);
		PrizeCalculator.setup = body.prizeCalculatorSetup;
		Resume();
	}

	protected void RetryAfter(ErrResult err) {
		SceneMgr.HideCurtain();
		MessageForm.ShowSystemMessage(Utils.ErrMsg(err), () => { Begin(); });
	}

	/// <summary>
	/// Goes back to the match of the last real hand, or to the lobby when there is none.
	/// </summary>
	public void Resume() {
		state = LaunchStates.Ready;
		if (User.HasPlayerId()) {
			SceneMgr.ShowCurtain();
			THS.i.StartCoroutine(Api.GetSeries(User.lastRealHandId.playerId, false, false, Success.timeline,
				Failure.pathsAfterGetHandAttempt));
		} else {
			Singleton<Dispatcher>.i.Lobby(true);
		}
	}

	/// <summary>
	/// The Facebook flows need a Facebook session; the launcher is Ready again once the log-in
	/// answers.
	/// </summary>
	public void RequireLogin() {
		EnsureFB();
		if (FB.IsLoggedIn) return;
		state = LaunchStates.FbLoggingIn;
		FB.LogInWithReadPermissions(new List<string>() { "public_profile" }, result => {
			state = LaunchStates.Ready;
		});
	}

	public static void EnsureFB() {
		if (!FB.IsInitialized) FB.Init();
	}
}
