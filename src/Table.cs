/*
 * Drives the poker table view for one hand at a time. PlayTimeline takes a TimelineNewsBundle and
 * stores its cycle in latestCycle, which also tracks the real and shown hand ids. If the hand id
 * moved to a new series or cycle, it resets the table. It then builds a serial tree of parallel
 * animations from the timeline cells and runs it on ex. Decisions and side actions go to Api
 * coroutines with Success/Failure callbacks, and Interstitial then requests either the
 * interstitial or the next hand. Position helpers turn a chair number into a screen point: chair 0
 * (the user) uses fixed Config positions, and other chairs use the ellipse.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Represents the poker table view.  One hand is shown per TimelineResult.  The local player
/// is at the bottom of the table and the rest of the players are placed around an ellipse,
/// not laid out in a flat line.
/// </summary>
public class Table : SingletonViewBase<Table>, Viewable
{
	/// <summary>
	/// Main executor for table animation trees: PlayTimeline and Interstitial add a tree and call
	/// Run, and ProcessSideAction resumes it after a side action.
	/// </summary>
	public HCExecutor ex;
	public HCExecutor exSide;
	public Camera floorCamera;
	public Canvas resumingCanvas;
	public TMPro.TextMeshProUGUI resumingText;
	public Slider speedSlider;
	public TimelineNewsBundle currTimelineBundle { get; protected set; }
	public WinnerPayoutMgr winnerPayoutMgr;
	/// <summary>
	/// seriesTrash is cleared only when a series begins (and in ClearAll/OnDestroy), so objects
	/// added to it, such as the dealer button canvas, last across cycles of a series.
	/// </summary>
	public TrashBin seriesTrash;
	/// <summary>
	/// cycleTrash and soundTrash are cleared at every series or cycle start, and cycleTrash also
	/// when chatter is shown between hands.
	/// </summary>
	public TrashBin cycleTrash;
	public TrashBin soundTrash;
	public OfferManager offerManager;
	public ChallengeManager challengeManager;
	public TableFrame frame;

	/// <summary>
	/// If this has been adorned with its "interstitialSet" resources (sprites, etc.) then it's true.
	/// </summary>
	protected bool adorned = false;

	/// <summary>
	/// Represents the most recent, current state of the game, which if the game is in progress, would be
	/// where someone's waiting for their turn.  If you want to know the user's stack or how many hands
	/// they've played, or what their name is, this is where you get it.  Used for all TableTypes
	/// </summary>
	HoldemCycle _latestCycle;

	/// <summary>
	/// Only the latestCycle setter changes this, and only outside replays, so it keeps identifying
	/// the live hand while a replay is on screen.
	/// </summary>
	public HandIdentifier latestRealHandId = new HandIdentifier(false); // if not in a replay, then will be the same as latestShown

	public HandIdentifier latestShownHandId = new HandIdentifier(false);

	public static float speedDistortion { get; set; }

	public static ReplayDirector foreignReplayDir { get; set; }

	public MoneyView potImage { get; protected set; }

	public Ellipse ell { get; protected set; } //the player ellipse

	public bool dirty { get; set; }

	protected Image deckSprite;
	/// <summary>
	/// Setting a cycle always updates latestShownHandId, but it updates latestRealHandId and the
	/// User cycle data only when no replay is active. Null resets the ids to HandIdentifier(false).
	/// </summary>
	public HoldemCycle latestCycle
	{
		get { return _latestCycle; }
		protected set
		{
			_latestCycle = value;
			if (!frame.isAnyReplay)
			{
				if (_latestCycle != null)
				{
					User.SetLatestCycleData(_latestCycle);
					latestRealHandId = new HandIdentifier(_latestCycle);
				}
				else
					latestRealHandId = new HandIdentifier(false);
			}
			latestShownHandId = _latestCycle == null ? new HandIdentifier(false) : new HandIdentifier(_latestCycle);
		}
	}
	public bool fromInterstitial { get; set; }

	public bool isLive { get; protected set; }

	protected int userSeat;
	public Player[] players { get; protected set; }
	/// <summary>
	/// Depends on userSeat, which CreatePlayers and UpdatePlayers set while building players.
	/// Reading it before the first series indexes the empty array that Init creates.
	/// </summary>
	public Player userPlayer { get { return players[userSeat]; } }
	/// <summary>
	/// Both this and bigBlind read latestCycle, so they need a cycle to have been set, and
	/// ClearAllCycleHistory nulls it.
	/// </summary>
	public Player buttonPlayer { get { return players[latestCycle.buttonSeat]; } }
	public int bigBlind { get { return latestCycle.currBigBlind; } }

	public Image buttonSprite { get; protected set; }

	public bool resuming { get; protected set; }

	/// <summary>
	/// Contains cards that have been dealt and are on the table, but not
	/// the user's hole cards or the hands of players that can be seen.
	/// </summary>
	public List<Image> dealtBoard { get; set; }

	public int numDealt { get { return dealtBoard.Count; } }

	/// <summary>
	/// There's a speed to replays and a speed to live play.
	/// </summary>
	public float playSpeed { get; protected set; }
	public GameObject fxBelowObj { get; set; }
	public GameObject fxAboveObj { get; set; }

	/// <summary>
	/// True only for live, non-resumed play: not any kind of replay and not showing the resuming
	/// banner.
	/// </summary>
	public bool isVirgin { get { return (!frame.isAnyReplay && !resuming); } }

	public Table() : base(4, false)
	{
	}

	public string Name()
	{
		return "Table";
	}

	public bool CanRemove()
	{
		// Only tables showing another game's hands report that they can be removed.
		return frame.isFromOtherGame;
	}

	/// <summary>
	/// dirty is read before it is cleared at depth 1. A dirty table at depth 1 that is not
	/// returning from an interstitial blanks the shown hand id and asks the Dispatcher to resume
	/// the last match. Every other case just shows the table and resumes the paused executors.
	/// </summary>
	public void BecomeVisible(int depth)
	{
		floorCamera.gameObject.SetActive(true);
		bool wasDirty = dirty;
		if (depth == 1) dirty = false;
		if (depth == 1 && wasDirty && !fromInterstitial)
		{
			latestShownHandId = new HandIdentifier(false);
			SceneMgr.HideCurtain();
			Singleton<Dispatcher>.i.ResumeLastMatch();
		}
		else
		{
			SceneMgr.HideCurtain();
			Show();
			HCExecutor.ResumeAll();
		}
		DecisionMgr.Show();
	}

	public void BecomeInvisible()
	{
		floorCamera.gameObject.SetActive(false);
		Hide();
		DecisionMgr.Hide();
	}

	public void Remove()
	{
		BecomeInvisible();
	}

	protected override void Start()
	{
		resumingCanvas.gameObject.SetActive(false);
		// speedDistortion is static and feeds every AdjustedSpeedOfPlay call, so the slider and
		// the static value start in step.
		speedDistortion = Config.defaultTableSpeedDistortion;
		speedSlider.value = Config.defaultTableSpeedDistortion;
		Init();
		SceneMgr.HideCurtain();
	}

	/// <summary>
	/// Clears every executor and trash bin and releases the singleton instance.
	/// </summary>
	private void OnDestroy()
	{
		HCExecutor.ClearAll();
		seriesTrash.Clear();
		cycleTrash.Clear();
		soundTrash.Clear();
		instance = null; //I don't know if I really need this, but it's cleaner
	}

	public void ClearAll()
	{
		ClearAllCycleHistory();
		HCExecutor.ClearAll();
		seriesTrash.Clear();
		cycleTrash.Clear();
		soundTrash.Clear();
		ClearDealtBoard();
		// Blanking the series id of User.lastRealHandId stops a later hand from being treated as
		// part of the cleared series.
		User.lastRealHandId.seriesId = string.Empty;
	}

	/// <summary>
	/// Hides this script's game object, leaves table camera mode and pauses execution.
	/// </summary>
	public override void Hide()
	{
		// isLive false and HCExecutor.PauseAll freeze any running animation trees until Show
		// resumes them.
		isLive = false;
		base.gameObject.SetActive(false); // this is redundant, but it may change
		SingletonSerialize<CameraManager>.i.ExitTableMode();
		HCExecutor.PauseAll();
	}

	public override void Show()
	{
		isLive = true;
		base.gameObject.SetActive(true); // this is redundant, but it may change
		SingletonSerialize<CameraManager>.i.EnterTableMode();
		HCExecutor.ResumeAll();
	}

	public void ClearAllCycleHistory()
	{
		latestCycle = null;
	}

	/// <summary>
	/// players starts as an empty array, so the loops over players do nothing before the first
	/// series. The closing Hide leaves the table inactive and its executors paused.
	/// </summary>
	void Init()
	{
		dealtBoard = new List<Image>();
		players = new Player[0];
		ell = new Ellipse(Config.tableCenter, Config.tableRadius, Config.chairAngles);
		frame.Init();
		Hide();
	}

	public Player PlayerAtTime(PlayTime pt)
	{
		return players[pt.seat];
	}

	/// <summary>
	/// The banner text is chosen in order: hidden-camera mode first, then fast-forwardable or
	/// closeable replays, and otherwise a resumed live hand.
	/// </summary>
	protected void ShowResuming()
	{
		resuming = true;
		if (frame.hiddenCamMode)
			resumingText.text = "Hidden Camera Replay";
		else if (frame.isFastForwardable || frame.isCloseable)
			resumingText.text = "Hand Replay";
		else
			resumingText.text = "Resuming Hand";
		resumingCanvas.gameObject.SetActive(true);
	}

	public void StopShowingResuming()
	{
		resuming = false;
		resumingCanvas.gameObject.SetActive(false);
	}

	/// <summary>
	/// Order matters here. The previous shown id is copied before the latestCycle setter overwrites
	/// it, then the old and new ids are compared to pick a series reset, a cycle reset or neither.
	/// </summary>
	public void PlayTimeline(TimelineNewsBundle bundle)
	{
		if (!adorned)
		{
			WindowAdorner.i.Adopt(gameObject, "interstitialSet");
			adorned = true;
		}

		HandIdentifier previousHandId = new HandIdentifier(latestShownHandId);

		currTimelineBundle = bundle;
		TimelineResult tr = bundle.tl;
		frame.SetTableType();

		// This setter call replaces latestShownHandId, and outside replays it also replaces
		// latestRealHandId.
		latestCycle = bundle.tl.cycle;

		bool skipResult = false;
		// The series comparison is checked first, so a new series never also runs BeginNewCycle.
		// Either reset sets skipResult, which puts a player animation reset at the front of the
		// tree.
		if (previousHandId.DifferentSeries(latestShownHandId))
		{
			BeginNewSeries(tr);
			skipResult = true;
		}
		else if (previousHandId.DifferentCycle(latestShownHandId))
		{
			BeginNewCycle(tr);
			skipResult = true;
		}
		frame.UpdatePanels(tr);

		// Replays and camplay always take the user-is-done path, whatever the bundle's userIsDone
		// says.
		if (currTimelineBundle.userIsDone || frame.isAnyReplay || frame.camplay)
			frame.UserIsDone(tr);

		// Only a resumed live hand uses the resuming speed and banner. Otherwise the speed depends
		// on the mode in this order: match history replay, then commentary, then any other replay,
		// then live play at base speed 1.
		if (tr.isResumption && !frame.isAnyReplay)
		{
			ShowResuming();
			playSpeed = AdjustedSpeedOfPlay(Config.resumingSpeed);
		}
		else
		{
			if (frame.isMatchHistoryReplay)
			{
				playSpeed = AdjustedSpeedOfPlay(Config.historyReplaySpeed);
			}
			else if (frame.showCommentary)
			{
				// Commentary moves the slider to its default and calls the change handler, which
				// reads the slider back and sets playSpeed from base 1.
				speedSlider.value = Config.defaultCommentarySpeedDistortion;
				SpeedSliderChanged(Config.defaultCommentarySpeedDistortion);
			}
			else if (frame.isAnyReplay)
			{
				playSpeed = AdjustedSpeedOfPlay(Config.commentaryReplaySpeed);
			}
			else
			{
				playSpeed = AdjustedSpeedOfPlay(1f);
			}
			StopShowingResuming();
		}

		// Runs after the reset branches, so the pot label reflects the new table type even when no
		// reset happened.
		SetPotPrefix(tr);

		// Cells run one after another. All game events built from a single cell's events run in
		// parallel inside that cell's step.
		HCRunSerial tree = new HCRunSerial("Table Outer Serial Tree");
		if (skipResult)
		{
			HCRunParallel resetTree = new HCRunParallel("Player Reset Par Tree");
			foreach (Player pp in players)
				resetTree.And(pp.RunAnimationReset(0));
			tree.FollowedBy(resetTree);
		}
		foreach (TimeCell tc in tr.timeline.cells)
		{
			HCRunParallel cellTree = new HCRunParallel("Cell Parallel Tree");
			foreach (CellEvent e in tc.e)
				foreach (GameEvent ge in e.getEventBody().ConstructGameEvents(this))
					cellTree.And(ge.GetRunnable());
			tree.FollowedBy(cellTree);
		}
		// In live play the resuming banner is removed only after every cell has finished
		// animating.
		if (!frame.isAnyReplay)
			tree.FollowedBy(new HCActionDelegate("Hide Resuming", delegate { StopShowingResuming(); }).runner);

		Show();
		fromInterstitial = false;

		// Executors are cleared before the new tree is added, so a tree from an earlier hand
		// cannot keep running alongside it.
		HCExecutor.ClearAll();
		ex.Add(tree);
		ex.Run();
	}

	/// <summary>
	/// The curtain acts as a busy flag: a second call while the request is pending returns at once.
	/// </summary>
	public void SubmitDecision(Decision d)
	{
		if (SceneMgr.curtainUp) return;
		SceneMgr.ShowCurtain();
		SingletonViewBase<THS>.i.StartCoroutine(Api.PlayHand(
			latestCycle.playerId, latestCycle.time, d.choice, d.baseAmt, d.addlAmt,
			Success.timeline, Failure.pathsAfterDecisionAttempt));
		DecisionMgr.Remove();
	}

	public void SubmitSideAction(int seat, int code, string desc, int userSpent, int userWon)
	{
		SingletonViewBase<THS>.i.StartCoroutine(Api.DoSideAction(
			latestCycle.playerId, latestCycle.time, seat, code, desc, userSpent, userWon,
			Success.sideAction(code), Failure.resumeTableSilently));
	}

	public void HideAllKnobs()
	{
		foreach (Player p in players) p.HideKnob();
	}

	/// <summary>
	/// Stacks are copied by array index from the updated cycle into players, which assumes the
	/// arrays line up. Code 5 sends an empty decision, and every other code resumes the paused main
	/// executor.
	/// </summary>
	public void ProcessSideAction(int code, HoldemCycle updatedCycle)
	{
		latestCycle = updatedCycle;
		for (int i = 0; i < latestCycle.currStacks.Length; ++i) players[i].stack = latestCycle.currStacks[i];
		if (code == 5)
		{// When PlayHand is called with SetAction to 0, it times out.
		//  Had to do this because a '-1' returns no timelineResult.
			SubmitDecision(new Decision(string.Empty, 0, 0));
		}
		else
		{
			ex.Resume();
		}
	}

	/// <summary>
	/// Returns how many hands remain before the blinds step. Example with blindSteps 10: cycleNum 7
	/// gives rem 8, so the result is min(handsRemaining, 2), while cycleNum 9 gives rem 0 and so 0.
	/// A last hand always gives 0.
	/// </summary>
	public int HandsLeftInLevel()
	{
		if (latestCycle.lastHand)
			return 0;
		int rem = latestCycle.cycleNum + 1;
		rem %= latestCycle.series.blindSteps;
		if (rem == 0)
			return 0;
		int hands = latestCycle.handsRemaining;
		return Mathf.Min(hands, latestCycle.series.blindSteps - rem);
	}
	
	/// <summary>
	/// A level is over when HandsLeftInLevel is zero or less. Together with a finished elimination
	/// series, this sends the user to the interstitial request instead of the next hand.
	/// </summary>
	public void Interstitial()
	{
		if (SceneMgr.curtainUp) return;
		HCExecutor.ClearAll();
		frame.FreezeControls();
		bool levelOver = (HandsLeftInLevel() <= 0);

		fromInterstitial = true;
		CrowdChatter comment = currTimelineBundle.tl.chatter;
		// Chatter is shown only when it has a non-empty message and is either a side-action
		// summary or the user has chatter enabled.
		if (comment != null && comment.msg != string.Empty
			&& (comment.isSideActionSummary || User.userSettings.showChatter))
		{
			// Sequence: dim every player and hide hole cards, then clear the board and show the
			// chatter, wait for the display duration, then continue.
			HCRunSerial transitionTree = new HCRunSerial("NextHandTransition Serial Tree");
			HCRunParallel dimTree = new HCRunParallel("Dim Spots Parallel Tree");
			foreach (Player p in players)
				dimTree.And(p.RunDimSpotlight(), p.RunHideHoleCards(), Clip.playerWaitingNoCards.GetRunnable(p));
			transitionTree.FollowedBy(dimTree,
				new HCActionDelegate("Show Chatter", delegate
				{
					cycleTrash.Clear();
					ClearPlayerActions();
					ClearDealtBoard();
					StopShowingResuming();
					frame.ShowChatter(comment.title, comment.msg
						, comment.isSideActionSummary ? string.Empty : ("-" + comment.signature));
				}).runner);
			HCDuration displayDur = comment.isSideActionSummary
				? Config.sideActionSummaryDisplayDur
				: Config.chatterDisplayDur;
			transitionTree.FollowedBy(new HCActionWait("Wait", displayDur).runner);
			if (levelOver || (latestCycle.series.isElimination && latestCycle.seriesFinished))
				transitionTree.FollowedBy(new HCActionDelegate("Continue", delegate { SceneMgr.ShowCurtain(); SingletonViewBase<THS>.i.StartCoroutine(Api.Interstitial(
					latestCycle.playerId, latestCycle.time,
					Success.showInterstitial, Failure.pathsAfterDecisionAttempt)); }).runner);
			else
				transitionTree.FollowedBy(new HCActionDelegate("Continue", delegate { Singleton<Dispatcher>.i.NextHand(); }).runner);

			ex.Add(transitionTree);
			ex.Run();
		}
		else
		{
			// No chatter message to display on interstitial transition,
			// but still need curtain up to separate replay states.
			if (levelOver || (latestCycle.series.isElimination && latestCycle.seriesFinished))
			{
				SceneMgr.ShowCurtain();
				SingletonViewBase<THS>.i.StartCoroutine(Api.Interstitial(
					latestCycle.playerId, latestCycle.time,
					Success.showInterstitial, Failure.pathsAfterDecisionAttempt));
			}
			else
			{
				Singleton<Dispatcher>.i.NextHand();
			}
		}
	}

	/// <summary>
	/// Rebuilds everything tied to a series: the fx canvases (destroying old ones), the dealer
	/// button, the pot view and the players. potImage must be created before ClearBoard, which
	/// reads and sets its amount.
	/// </summary>
	protected void BeginNewSeries(TimelineResult tr)
	{
		seriesTrash.Clear();
		
		cycleTrash.Clear();
		soundTrash.Clear();
		winnerPayoutMgr.Hide();

		if (fxBelowObj != null)
			Destroy(fxBelowObj);
		fxBelowObj = Templates.MakeCanvas("fxBelowCanvas", "Fx Below Object").gameObject;
		if (fxAboveObj != null)
			Destroy(fxAboveObj);
		fxAboveObj = Templates.MakeCanvas("fxAboveCanvas", "Fx Above Object").gameObject;

		frame.BeginNewCycle(tr);

		Canvas buttonSprite = Templates.MakeCanvas("pokerButtonCanvas", "Button");
		seriesTrash.Add(buttonSprite);
		this.buttonSprite = buttonSprite.transform.Find("Poker Button").GetComponent<Image>();
		Templates.SizeImage(this.buttonSprite, Config.pokerButtonSize);
		new Positioner(Config.buttonPos, 0).Set(this.buttonSprite.transform, 0);

		potImage = new MoneyView(0, new Positioner(Config.potSpritePos, 0), new Positioner(Config.potTextPos, 0)
			, -99, false, string.Empty);
		potImage.BecomePotView();
		
		ClearBoard(tr);
		CreatePlayers(tr);
		DecisionMgr.Remove();
	}

	/// <summary>
	/// Unlike a new series, this reuses the existing Player objects and pot view and only resets
	/// board, players and frame for the new cycle.
	/// </summary>
	public void BeginNewCycle(TimelineResult tr)
	{
		cycleTrash.Clear();
		soundTrash.Clear();

		ClearBoard(tr);
		UpdatePlayers(tr);
		frame.BeginNewCycle(tr);

		winnerPayoutMgr.Hide();
	}

	/// <summary>
	/// Adds a card to the dealt board.
	/// </summary>
	public void AddDealtBoard(Image bs)
	{
		dealtBoard.Add(bs);
	}

	/// <summary>
	/// Clears the dealt board's cards.
	/// </summary>
	public void ClearDealtBoard()
	{
		foreach (Image i in dealtBoard)
			Destroy(i.gameObject);
		dealtBoard.Clear();
	}

	/// <summary>
	/// Builds one Player per occupant in cycle order. The one placed in chair 0 becomes the user,
	/// and its array index is stored as userSeat.
	/// </summary>
	protected void CreatePlayers(TimelineResult tr)
	{
		players = new Player[latestCycle.numPlayers];
		for (int i = 0; i < players.Length; i++)
		{
			Occupant player = latestCycle.players[i];
			players[i] = new Player(player.avatar,
				player.firstName, player.lastName,
				player.seat, latestCycle.seatToChairMap[i].chair,
				player.cycleStartingStack,
				player.priorWinLoss, latestCycle.hands[i].hole);
			if (players[i].chairNum == 0)
			{
				userSeat = i;
				players[i].isUser = true;
			}
		}
	}

	/// <summary>
	/// Looks up the previous Player by chair number, with room for chairs 0 to 9, and updates it in
	/// place with the new seat, stack and hole cards. This keeps each chair's visuals between
	/// cycles.
	/// </summary>
	protected void UpdatePlayers(TimelineResult tr)
	{
		Player[] byChair = new Player[10];
		foreach (Player p in players) byChair[p.chairNum] = p;
		players = new Player[latestCycle.numPlayers];
		for (int i = 0; i < players.Length; i++)
		{
			Occupant player = latestCycle.players[i];
			string[] hole = latestCycle.hands[i].hole;
			Player prev = byChair[latestCycle.seatToChairMap[i].chair];
			prev.UpdateForNewCycle(player.seat
				, player.cycleStartingStack, player.priorWinLoss
				, new Card(hole[0]), new Card(hole[1]));
			if (prev.chairNum == 0)
				userSeat = prev.seat;
			players[i] = prev;
		}
	}

	public void ClearPlayerActions()
	{
		foreach (Player p in players) p.SetActionText(string.Empty);
	}

	protected void ClearBoard(TimelineResult tr)
	{
		ClearDealtBoard();
		SetPotPrefix(tr);
		potImage.SetAmount(0);
		DecisionMgr.Remove();
	}

	/// <summary>
	/// Changing the prefix is followed by re-setting the amount read beforehand, so the pot value
	/// shown is kept.
	/// </summary>
	protected void SetPotPrefix(TimelineResult tr)
	{
		int a = potImage.amt;
		potImage.ChangePrefix(frame.PotPrefix(tr) + "\n<size=125%>Pot ");
		potImage.SetAmount(a);
	}

	/// <summary>
	/// replay "1" reloads the last real player's series, "2" does the same in camplay mode, and any
	/// other value asks for the next hand after the last real cycle time. The first two blank the
	/// shown id.
	/// </summary>
	public void GetHand(string replay = "0")
	{
		if (SceneMgr.curtainUp) return;

		SceneMgr.ShowCurtain();
		if (replay == "1")
		{
			latestShownHandId = new HandIdentifier(false);
			SingletonViewBase<THS>.i.StartCoroutine(Api.GetSeries(User.lastRealHandId.playerId, false, false
				, Success.timeline, Failure.pathsAfterGetHandAttempt));
		}
		else if (replay == "2")
		{
			latestShownHandId = new HandIdentifier(false);
			SingletonViewBase<THS>.i.StartCoroutine(Api.GetSeries(User.lastRealHandId.playerId, false, true
				, Success.timelineCamplay, Failure.pathsAfterGetHandAttempt));
		}
		else
		{
			SingletonViewBase<THS>.i.StartCoroutine(Api.NextHand(
				User.lastRealHandId.playerId, User.lastRealHandId.cycleTime,
				Success.timeline, Failure.pathsAfterGetHandAttempt));
		}
	}

	public void OverridePot(int newAmt)
	{
		potImage.amt = newAmt;
	}

	/// <summary>
	/// holeNum 0 is the first hole card and any other value is treated as the second.
	/// </summary>
	public Vector2 HolePos(int chairNum, int holeNum)
	{
		if (holeNum == 0)
		{
			if (chairNum == 0)
				return Config.userHole1Pos;
			Vector2 offset = Config.hole1Offset;
			return ell.Point(chairNum) + ell.PointOffset(chairNum, offset);
		}
		//holeNum == 1
		if (chairNum == 0)
			return Config.userHole2Pos;
		Vector2 offset2 = Config.hole2Offset;
		return ell.Point(chairNum) + ell.PointOffset(chairNum, offset2);
	}

	public Vector2 DiscardFromPos(int chairNum)
	{
		if (chairNum == 0)
			return new Vector2(0, Config.userHole1Pos.y);
		return ell.Point(chairNum)
			+ ell.PointOffset(chairNum, new Vector2(Config.hole1Offset.x, 0));
	}

	public Vector2 TextPos(int chairNum, bool below)
	{
		if (chairNum == 0)
			return Config.userTextPos;
		return ell.Point(chairNum)
			+ ell.PointOffset(chairNum, below ? Config.actionOffsetBelow : Config.actionOffsetAbove);
	}

	public Vector2 ChipPos(int chairNum)
	{
		if (chairNum == 0)
			return Config.userChipPos;
		return ell.Point(chairNum)
			+ ell.PointOffset(chairNum, Config.chipOffset);
	}

	public Vector2 StackPos(int chairNum)
	{
		if (chairNum == 0)
			return Config.userBankrollPos;
		Vector2 offset = Config.bankrollOffset;
		return ell.Point(chairNum)
			+ ell.PointOffset(chairNum, offset);
	}

	public Vector2 NamePos(int chairNum)
	{
		// Unlike the other position helpers, chair 0 returns the zero vector here instead of a
		// Config user position.
		if (chairNum == 0)
			return Vector2.zero;
		Vector2 offset = Config.nameOffset;
		return ell.Point(chairNum)
			+ ell.PointOffset(chairNum, offset);
	}

	public Vector2 SpeechPos(int chairNum)
	{
		if (chairNum == 0)
			return Config.userSpeechPos;
		return ell.Point(chairNum)
			+ ell.PointOffset(chairNum, Config.speechOffset);
	}

	public Vector2 ButtonPos(int chairNum)
	{
		if (chairNum == 0)
			return Config.userButtonPos;
		return ell.Point(chairNum)
			+ ell.PointOffset(chairNum, Config.buttonOffset);
	}

	/// <summary>
	/// Returns 0 unless the bet exceeds 8 big blinds. Beyond that, addlAmt is compared with (pot
	/// minus the bet) plus baseAmt. Example: big blind 100, base 200, addl 900, pot 2000 gives 1100
	/// &gt; 800 and a reference of 1100. 900 is not above 1100 but is above 550, so the result is
	/// 1. A bet above the full reference returns 3 when the player's stack is empty, else 2.
	/// </summary>
	public int BetSize(int baseAmt, int addlAmt, Player p)
	{
		if (baseAmt + addlAmt > latestCycle.currBigBlind * 8)
		{
			if (addlAmt > ((potImage.amt - (baseAmt + addlAmt)) + baseAmt) * 1)
			{
				if (p.stack <= 0)
					return 3;
				return 2;
			}
			else if (addlAmt > ((potImage.amt - (baseAmt + addlAmt)) + baseAmt) * 0.5f)
				return 1;
			return 0;
		}
		return 0;
	}

	/// <summary>
	/// The state argument is ignored and the slider value is read instead, so calls from code must
	/// set the slider first.
	/// </summary>
	public void SpeedSliderChanged(float state)
	{
		speedDistortion = speedSlider.value;
		playSpeed = AdjustedSpeedOfPlay(1f);
	}

	public static float AdjustedSpeedOfPlay(float baseSpeed)
	{
		return Config.adjustedSpeed(baseSpeed, speedDistortion);
	}
}
