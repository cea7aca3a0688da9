using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using FullInspector;
using Stores;

/// <summary>
/// Root view: owns the curtain, splash and IAP handler that SceneMgr and Success use.
/// </summary>
public class THS : SingletonViewBase<THS> {
	// populated externally; curtain must not be null, splash is optional
	public Launch launcher = null;
	public Image splash = null;
	public GameObject curtain;
	public GameObject fxBelow;
	public IapHandler iapHandler = null;

	/// <summary>
	/// 4 is passed on as initCycles to ViewBase.
	/// </summary>
	public THS() : base( 4 ) {
	}

	public static float playSpeed {
		get {
			// Without a table, the speed is worked out from a base of 1.
			return (SingletonViewBase<Table>.i == null) ? Table.AdjustedSpeedOfPlay(1f) : Table.i.playSpeed;
		}
	}

	/// <summary>
	/// Pauses time and sound while the game is hidden, and restores both when it is shown.
	/// </summary>
	void OnHideUnity (bool isGameShown) {
		if (!isGameShown) {
			// Pause the game - we will need to hide
			Time.timeScale = 0.0f;
			//Pause Sounds
			HCSound.mute = true;
		} else {
			// Resume the game - we're getting focus again
			Time.timeScale = 1.0f;
			//Resume Sounds
			HCSound.mute = false;
		}
	}

	protected override void Awake() {
		// Set up before base.Awake, so errors raised during wake-up are caught too.
		ExceptionHandler.SetupExceptionHandling();
		base.Awake();
	}

	protected override void Start () {
		base.Start();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// The curtain starts hidden, so the timeout clock does not run at launch.
		SceneMgr.HideCurtain(); // initialize
	}

    public void Resume() {
        launcher.Resume();
    }
}
