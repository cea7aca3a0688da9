/*
 * Defines the pop-up message types ("interstitials") and the plain data records that go with them.
 * Each Interstitial subclass overrides ExtendForm. It adds a row to the container handed in by a
 * MessageFormBuilderHC, then fills that row with text and buttons styled by configuration and
 * style names. Some subclasses also set the form title or pick a window adornment set. The methods
 * read shared state from singletons such as User.gs, User.data and the Table's latest cycle.
 * Button handlers hand work to Dispatcher or DispatcherFB, often as coroutines started on the THS
 * instance. MatchType maps numeric ids to match definitions held in User.gs and works out prize
 * amounts.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using ProtoBuf;
using Facebook.Unity;
using Random = System.Random;
using JsonFx.Json;

/// <summary>
/// Shows a bonus recap: the short description, the recap body and an optional footnote, stacked in
/// one row.
/// </summary>
public class InterBonusRecap : Interstitial
{
	public int id;
	public int msgId;
	public BonusLike bonus;
	
	public InterBonusRecap() { }
	
	/// <summary>
	/// Requires bonus to be non-null, because its fields are read without a check.
	/// </summary>
	public override void ExtendForm<T>(MessageFormBuilderHC<T> fb, Element container)
	{
		Element row = new HCRow("Inter Bonus Recap Row", container, false).row;

        new HCText("Bonus Description", row, bonus.shortDesc, 300).text
			.Configure(Configurations.textItemMessageWidth, Configurations.textAlignCenter)
			.Configure("formTextMajorFont");

        new HCText("Bonus Recap", row, bonus.recapBody, 300).text
			.Configure(Configurations.textItemMessageWidth, Configurations.textAlignCenter)
			.Configure("formTextModerateFont");
		
        // The footnote is added only when it is neither null nor empty, and it is wrapped in a
        // size tag so it renders at 85% of the normal text size.
        if (bonus.footnote != null && bonus.footnote != String.Empty) {
        	new HCText("Offer Footnote", row, "<size=85%>" + bonus.footnote + "</size>", 300).text
				.Configure(Configurations.textItemMessageWidth, Configurations.textAlignCenter)
				.Configure("formTextNormalFont");
        }
	}
}

/// <summary>
/// Shows a standings list with one line per player, and for elimination series it adds a notice
/// when the blinds are about to change.
/// </summary>
public class InterChipStatus : Interstitial
{
	public int id;
	public ChipStatus[] statuses;
    public int nextSmallBlind;
    public int nextBigBlind;
	
	public InterChipStatus() { }

    public override int Id() { return id; }
	
	public override void ExtendForm<T>(MessageFormBuilderHC<T> fb, Element container)
	{
		// Requires the Table singleton to have a latest cycle with a series; the same cycle also
		// supplies the current blinds compared below.
		bool chipElim = SingletonViewBase<Table>.i.latestCycle.series.isElimination;
		
		if (chipElim) {
            // The blind notice appears if either blind changes: current 50/100 with next 50/200
            // shows it, while equal pairs show nothing.
            if (nextSmallBlind != SingletonViewBase<Table>.i.latestCycle.currSmallBlind ||
                nextBigBlind != SingletonViewBase<Table>.i.latestCycle.currBigBlind)
            {
                Element blindRow = new HCRow("Blinds Row", container, false).row
                    .Configure(Configurations.compactVerticalPaddingSpacing);
                new HCText("Blinds", blindRow, "<color=#febc00>Blinds Going Up To " + 
                        Utils.Romanize(nextSmallBlind) + " And " + Utils.Romanize(nextBigBlind), 300).text
                    .Configure(Configurations.textAlignCenter);
            } 
		}
		
		// The user's row is wrapped in a white color tag. Other rows have no tag.
		foreach (ChipStatus status in statuses) {
			
			// Rows follow the array order of statuses, so the caller must already have sorted them
			// by place; a null array would throw in the foreach.
			Element row = new HCRow("Inter Chip Status Row", container, false).row
				.Configure(Configurations.compactVerticalPaddingSpacing);
			
			string colorString = status.isUser ? "<color=white>" : string.Empty;
			string closeString = status.isUser ? "</color>" : string.Empty;
			
			string s;
			// Elimination series show the current stack, while other series show the net change
			// with an explicit sign, for example "#2 Name With +500 Net".
			if (chipElim) {
				s = colorString + "#" + status.place.ToString() + " " + status.name + " With " + Utils.FormatPositiveNumber(status.currStack) + " In Chips" + closeString;
			} else {
				s = colorString + "#" + status.place.ToString() + " " + status.name + " With " + Utils.FormatWithSign(status.netStack) + " Net" + closeString;
			}
	
	        new HCText("Status", row, s, 300).text
				.Configure(Configurations.textAlignCenter);
		}
	}
}

/// <summary>
/// End-of-elimination message: finishing place, optional payout, an "Another Match!" button, an
/// optional recruit button and the window adornment choice.
/// </summary>
public class InterEliminationFinished : Interstitial
{
	public int id;
	public int userPlace; // user's finishing place
	public string userPlaceStr; // user's finishing place in format "1st", "2nd", "3rd", "4th" etc
	public int userPayout; // user's leaderboard payout, if any; 0 if user didn't make payout
	public bool recruitEnabled;
	
	public InterEliminationFinished() { }

    public override int Id() { return id; }
	
	public override void ExtendForm<T>(MessageFormBuilderHC<T> fb, Element container)
	{
		Element row = new HCRow("Inter Match Finished Row", container, false).row
			.Configure(Configurations.tallVerticalSpacing);
		
		// The user is highlighted with enlarged white text when they earned a payout or finished
		// first; opening and closing tags come from the same condition, so they always pair up.
		string openFontTag = userPayout > 0 || userPlace == 1 ? "<size=150%><color=white>" : String.Empty;
		string closeFontTag = userPayout > 0 || userPlace == 1 ? "</color></size>" : String.Empty;
		
		// Both branches emit closeFontTag, after the payout line when there is a payout and right
		// after the place otherwise, so nested tags stay balanced; for example 1st place with no
		// payout gives enlarged "You Finished In 1st Place" followed by two blank lines.
		string s = openFontTag + "You Finished In " + userPlaceStr +  " Place" +
					(userPayout > 0 ? "\n\nYour Payout: " + Utils.FormatPositiveNumber(userPayout) +
									  " Gold Coins" + closeFontTag + "\n\n" :
					 closeFontTag + "\n\n");
		
        new HCText("Finished Msg", row, s, 300).text
			.Configure(Configurations.textAlignCenter);
		
		// The button row is nested inside the message row, so the buttons sit beneath the text.
		Element buttonRow = new HCRow("New Match Row", row, true).row
			.Configure(Configurations.horizontalNoForceWidth);
		ButtonElement b = (ButtonElement) new HCButton("New Button", buttonRow, "Another Match!", 
			() => Singleton<Dispatcher>.i.Lobby()).button
			.Configure(Configurations.largeFormItemButtonSize)
			.Configure("formItemButtonStyle");
		b.label.Configure("formItemButtonFont");
		
		// The recruit button needs recruitEnabled plus an initialized Facebook SDK, or editor
		// mode; otherwise only a server log entry is written.
		if (recruitEnabled) {
	        if (FB.IsInitialized || Config.onEditor) {
	           	// Rather than being facebook specific, we don't want to show this button if there is no Facebook
				
				b = (ButtonElement) new HCButton("Msg Button", buttonRow, User.gs.recruitInfoButton, 
					() => Singleton<Dispatcher>.i.ExplainRecruit()).button
						.Configure(Configurations.largeFormItemButtonSize)
						.Configure("formItemButtonStyle");
				b.label.Configure("formItemButtonFont");
			} else {
				Log.InfoServer("We skipped recruitment in InterMatchFinished because Facebook is not initialized");
			}
		}
		
		// Uses the same payout-or-first test as the text highlight, so the celebratory adornment
		// always matches the highlighted message.
		if (userPayout > 0 || userPlace == 1) {
			SingletonSerialize<WindowAdorner>.i.Adopt(fb.form.window.gameObject, "matchCompleteSet");
		} else {
			SingletonSerialize<WindowAdorner>.i.Adopt(fb.form.window.gameObject, "interstitialSet");
		}
	}
}

/// <summary>
/// Welcome message for an elimination match, showing the prize pool and an optional extra message.
/// </summary>
public class InterEliminationWelcome : Interstitial
{
	public int id;
	public EliminationSnapshot snapshot;
	public string addlMsg;
	
	public InterEliminationWelcome() { }

    public override int Id() { return id; }
	
	public override void ExtendForm<T>(MessageFormBuilderHC<T> fb, Element container)
	{
		Element row = new HCRow("Inter Chip Match Welcome Row", container, false).row;
		
		// Requires snapshot to be non-null; the stakes line is shown only for a positive prize
		// pool.
		if (snapshot.prizePool > 0) {
			string valueDesc = "Betting To Win " + Utils.FormatPositiveNumber(snapshot.prizePool) + " Gold Coins";
            new HCText("Match Stakes", row, valueDesc, 300).text
                .Configure("formTextMajorFont");
		}
		
		// The extra message is skipped only when addlMsg equals the empty string.
		if (addlMsg != string.Empty) {
            new HCText("Match Msg", row, addlMsg, 300).text
                .Configure("formTextModerateFont");
		}
	}
}

/// <summary>
/// Shows the invite text and a button that starts the Facebook invite flow for the given series and
/// player.
/// </summary>
public class InterInvite : Interstitial
{
	public int id; 
	public Series series;
	public SeriesPlayer player;
	
	public InterInvite() { }
	
	public override int Id() { return id; }
	
	public override void ExtendForm<T>(MessageFormBuilderHC<T> fb, Element container)
	{
		Element row = new HCRow("Inter Share Row", container, false).row;
		
        new HCText("Invite Msg", row, User.gs.inviteMsg, 300).text
			.Configure(Configurations.textAlignCenter);
		
        ButtonElement b = (ButtonElement) new HCButton("Add Friends", row, User.gs.inviteButton, () => {
            // The handler does nothing while SceneMgr.curtainUp is true; otherwise it shows the
            // curtain first, then requires login, then starts the invite.
            if(!SceneMgr.curtainUp){
            	SceneMgr.ShowCurtain();
				SingletonViewBase<THS>.i.launcher.RequireLogin();
				// The invite coroutine runs on the THS instance rather than on the form.
				SingletonViewBase<THS>.i.StartCoroutine(Singleton<DispatcherFB>.i.Invite(series, player));
            }
        }).button.Configure(Configurations.largeFormItemButtonSize, Configurations.middleCenter)
			.Configure("formItemButtonStyle");
	
        b.label.Configure("formItemButtonFont");
	}
}

/// <summary>
/// End-of-match message for any match type; the place and payout text appear only for type id 4,
/// while the extra message and buttons appear for all types.
/// </summary>
public class InterMatchFinished : Interstitial
{
	public int id;
	public MatchType matchType;
	public int userPlace; // user's finishing place
	public string userPlaceStr; // user's finishing place in format "1st", "2nd", "3rd", "4th" etc
	public int userPayout; // user's leaderboard payout, if any; 0 if user didn't make payout
	public bool recruitEnabled;
	public string addlMsg;
	
	public InterMatchFinished() { }

    public override int Id() { return id; }
	
	public override void ExtendForm<T>(MessageFormBuilderHC<T> fb, Element container)
	{
		Element row = new HCRow("Inter Match Finished Row", container, false).row
			.Configure(Configurations.tallVerticalSpacing);
		
		// Requires matchType to be non-null; id 4 is the id that MatchType.fromId maps to
		// matchTypeElimination.
		if (matchType.id == 4) {
			
			string openFontTag = userPayout > 0 || userPlace == 1 ? "<size=150%><color=white>" : String.Empty;
			string closeFontTag = userPayout > 0 || userPlace == 1 ? "</color></size>" : String.Empty;
			
			string s = openFontTag + "You Finished In " + userPlaceStr +  " Place" +
						(userPayout > 0 ? "\n\nYour Payout: " + Utils.FormatPositiveNumber(userPayout) +
										  " Gold Coins" + closeFontTag + "\n\n" :
						 closeFontTag + "\n\n");
			
	        new HCText("Finished Msg", row, s, 300).text
				.Configure(Configurations.textAlignCenter);
		}
		
		if (addlMsg != string.Empty) {
            new HCText("Addl Msg", row, addlMsg, 300).text
				.Configure("formTextModerateFont");
		}
		
		Element buttonRow = new HCRow("New Match Row", row, true).row
			.Configure(Configurations.horizontalNoForceWidth);
		ButtonElement b = (ButtonElement) new HCButton("New Button", buttonRow, "Another Match!", 
			() => Singleton<Dispatcher>.i.Lobby()).button
			.Configure(Configurations.largeFormItemButtonSize)
			.Configure("formItemButtonStyle");
		b.label.Configure("formItemButtonFont");
		
		if (recruitEnabled) {
	        if (FB.IsInitialized || Config.onEditor) {
	           	// Rather than being facebook specific, we don't want to show this button if there is no Facebook
				
				b = (ButtonElement) new HCButton("Msg Button", buttonRow, User.gs.recruitInfoButton, 
					() => Singleton<Dispatcher>.i.ExplainRecruit()).button
						.Configure(Configurations.largeFormItemButtonSize)
						.Configure("formItemButtonStyle");
				b.label.Configure("formItemButtonFont");
			} else {
				Log.InfoServer("We skipped recruitment in InterMatchFinished because Facebook is not initialized");
			}
		}
		
		// The match-complete adornment needs both type id 4 and a payout or first place; every
		// other case gets the plain interstitial set.
		if (matchType.id == 4 && (userPayout > 0 || userPlace == 1)) {
			SingletonSerialize<WindowAdorner>.i.Adopt(fb.form.window.gameObject, "matchCompleteSet");
		} else {
			SingletonSerialize<WindowAdorner>.i.Adopt(fb.form.window.gameObject, "interstitialSet");
		}
	}
}

/// <summary>
/// Welcome message for a match, showing stakes, number of hands, deadline and an optional extra
/// message.
/// </summary>
public class InterMatchWelcome : Interstitial
{
	public int id;
	public MatchType matchType;
	public int price;
	public int prizePool;
	public long expiresMillis;
	public string addlMsg;
	
	public InterMatchWelcome() { }

    public override int Id() { return id; }
	
	public override void ExtendForm<T>(MessageFormBuilderHC<T> fb, Element container)
	{
		Element row = new HCRow("Inter Match Welcome Row", container, false).row;
		
		if (prizePool > 0) {
			string valueDesc = "Betting To Win " + Utils.FormatPositiveNumber(prizePool) + " Gold Coins";
            new HCText("Match Stakes", row, valueDesc, 300).text
                .Configure("formTextMajorFont");
		}
		
		// MatchType.length counts hands; zero or a negative value leaves the line out.
		if (matchType.length > 0) {
			string s = matchType.length + " Hands";
            new HCText("Match Hands", row, s, 300).text
                .Configure("formTextModerateFont");
		}
		
        // The deadline text gets no extra Configure call, so it keeps the default text style.
        new HCText("Match Complete By", row, "Play Until " + Utils.FormatTime(expiresMillis, false), 300);
		
		if (addlMsg != string.Empty) {
            new HCText("Match Msg", row, addlMsg, 300).text
                .Configure("formTextModerateFont");
		}
	}
}

/// <summary>
/// Shows a news item under a headline chosen by its code, with an optional replay or congratulate
/// icon placed next to the message.
/// </summary>
public class InterNews : Interstitial
{
	public int id;
	public News news;
	public bool aboutFollowee;
	
	/// <summary>
	/// Holds the congratulate icon's Unity button so the click handler can disable it; it is set
	/// only in the code 1 branch.
	/// </summary>
	protected UnityEngine.UI.Button iconButton;
	
	public InterNews() { }

    public override int Id() { return id; }
	
	/// <summary>
	/// Maps news.code to a headline; codes not listed, such as 3 or 5, fall through to the same
	/// text as code 1.
	/// </summary>
	protected string channelText { get {
		switch (news.code) {
		case 1:
			return "Late Breaking News";
		case 2:
			return "Watch Your Teammate In Action...";
		case 4:
            return "A Teammate Says...";
        case 6:
            return "Match Update";
        case 7:
            return "Match Update";
        case 10:
            return "Championship Update";
        case 11:
            return "Team Update";
        case 12:
            return "Team Update";
		default:
			return "Late Breaking News";
		}
	}}
	
	public override void ExtendForm<T>(MessageFormBuilderHC<T> fb, Element container)
	{
        Element row = new HCRow("Inter News Row", container, false).row;
		
        new TextRow("News Title", row, channelText).text
			.Configure("interHeadlineFont");
		
		// The panel lays out its children horizontally, so an icon button added first sits beside
		// the message text added last.
		PanelElement dataContainer = (PanelElement) new HCPanel("News Data", row).panel
			.Configure(Configurations.normalHorizontalPaddingSpacing, Configurations.horizontalNoForce, Configurations.fullRowWidth)
			.Configure("noImage");
			
		// Code 2 builds a replay from aboutHand and aboutUser, so both must be non-null. The
		// director is created when the form is built, set to commentate in hidden-camera mode, and
		// only passed to the dispatcher on click.
		if (news.code == 2) {
			ReplayId replayId = new ReplayId(news.aboutHand.playerId, news.aboutHand.seriesId, (int) news.aboutHand.cycleNum, news.aboutUser.fbId, 
				news.aboutUser.team.id, 0, news, null);
			ReplayDirector dir = new ReplayDirector(null, replayId, true);
			
			dir.commentate = true;
			dir.hiddenCamMode = true;
			
			new HCButton("News Button", dataContainer, String.Empty, () => 
				Singleton<Dispatcher>.i.ReplayHandFromOutsideTable(replayId, dir)).button
					.Configure(Configurations.interstitialIconButtonSize, Configurations.inflexible)
					.Configure("rewindIcon", "interstitialIconButtonStyle");
		} else if (news.code == 1 && news.canCongratulate) {
			string msg = news.congratulatoryText != null && news.congratulatoryText != String.Empty ? news.congratulatoryText : "Congratulations!";
			iconButton = ((ButtonElement) new HCButton("News Button", dataContainer, String.Empty, 
				() => {
					// Reads the field when clicked, because iconButton is assigned only after this
					// lambda is created. Disabling the button stops this form from sending a
					// second congratulation.
					UnityEngine.UI.Button b = iconButton;
					b.interactable = false;
					Singleton<Dispatcher>.i.Congratulate(msg, news.aboutUser.userId, news.supportForTeamId, "???msgid");
				}).button
					.Configure(Configurations.interstitialIconButtonSize, Configurations.inflexible)
					.Configure("thumbsUpIcon", "interstitialIconButtonStyle")).button;
		}
		
		// When addl is present, it is appended to the message after a blank line.
		string msgAddl = news.addl != null && news.addl != String.Empty ? news.msg + "\n\n" + news.addl : news.msg;
        new HCText("Message", dataContainer, msgAddl, 200).text
			.Configure(Configurations.textAlignMiddleLeft);
	}
}

/// <summary>
/// Asks the player whether they are enjoying the game, reports the answer through Api.MsgEvent, and
/// queues a follow-up message.
/// </summary>
public class InterRatingSurvey : Interstitial
{
	public int id;
	public int msgId; // we use this as the ID in case we need it to log their response
	public string msg;
	public string addl;
	
	public InterRatingSurvey() { }

    public override int Id() { return id; }
	
    public override void ExtendForm<T>(MessageFormBuilderHC<T> fb, Element container)
	{
		Element row;
		
		ButtonElement b1, b2;
		
		// Replaces whatever title the form had with the survey title.
		fb.ChangeTitle("Your Opinion Is Important To Us");
		
        row = new HCRow("Inter Rating Survey Row", container, false).row;
		
        new TextRow("Survey Message Row", row, msg).text
			.Configure(Configurations.textItemMessageWidth)
			.Configure("formTextModerateFont");
        if (addl != null && addl != String.Empty) {
			new TextRow("Survey Addl Row", row, addl).text
				.Configure("formTextNormalFont");
        }
		
		// Both buttons are created with null actions and wired afterwards, because each handler
		// must reference both b1 and b2 to disable them.
		b2 = (ButtonElement) new HCButton("Yes Button", row, "Yes\nI'm Having Fun", null).button
			.Configure(Configurations.largeFormItemButtonSize)
			.Configure("formItemButtonStyle");
        
        b2.label.Configure("formItemButtonFont");
		
		b1 = (ButtonElement) new HCButton("No Button", row, "No\nNot Really", null).button
			.Configure(Configurations.largeFormItemButtonSize)
			.Configure("formItemButtonStyle");
		
        b1.label.Configure("formItemButtonFont");
		
		// Either handler disables both buttons, so one form sends at most one answer.
		b1.SetAction(() => {
			b1.button.interactable = false;
			b2.button.interactable = false;
			// Event 15 carries 0 for "No" or 1 for "Yes" along with msgId; failures are ignored
			// and success does nothing.
			SingletonViewBase<THS>.i.StartCoroutine(Api.MsgEvent(15, 0, msgId, Success.noAction, Failure.failSilently));
			// The follow-up text comes from the user strings, queued with priority 1 for "No" and
			// 2 for "Yes".
			MessageForm.AddMsg(text: User.userStrings.sorryFeedbackMsg, priority: 1, customId: String.Empty);
		});
		
		b2.SetAction(() => {
			b1.button.interactable = false;
			b2.button.interactable = false;
			SingletonViewBase<THS>.i.StartCoroutine(Api.MsgEvent(15, 1, msgId, Success.noAction, Failure.failSilently));
            MessageForm.AddMsg(text: User.userStrings.greatRateMsg, priority: 2, customId: String.Empty);
		});
	}
}

/// <summary>
/// shareId names the option's row and is passed to DoShare; shareText is both shown in the row and
/// handed to DoShare.
/// </summary>
public class ShareOption
{
    public int shareId; // no default
    public string shareText; // no default
    
    public ShareOption() { }
}

public class InterShare : Interstitial
{
	public int id;
    public string offerMsg;
    public ShareOption[] shareOptions;
	
	public InterShare() { }

    public override int Id() { return id; }
	
	/// <summary>
	/// Adds one row showing the option's text and a "Post This One" button. The closure captures
	/// this call's shareOption, so each row posts its own option.
	/// </summary>
	public void AddOptionRow(Element list, ShareOption shareOption)
	{
		UnityEngine.Events.UnityAction act = () => {
			// The same curtain guard as the invite button: nothing happens while a curtain is up.
			if(!SceneMgr.curtainUp){
				SceneMgr.ShowCurtain();
				SingletonViewBase<THS>.i.launcher.RequireLogin();
				SingletonViewBase<THS>.i.StartCoroutine(Singleton<DispatcherFB>.i.DoShare(shareOption.shareId, shareOption.shareText));
			}
		};
		
        DualDisplayButtonRow row = new DualDisplayButtonRow("Option " + shareOption.shareId.ToString(), list, shareOption.shareText, "Post This One", 
        	act);
	}
	
	public override void ExtendForm<T>(MessageFormBuilderHC<T> fb, Element container)
	{
		Element list;
		
        list = new HCRow("Inter Share Row", container, false).row;
		
        new HCText("Offer Msg", list, offerMsg, 300).text
			.Configure(Configurations.textAlignCenter);
		
		// shareOptions must be non-null; an empty array leaves only the offer message.
		foreach (ShareOption option in shareOptions) {
			AddOptionRow(list, option);
		}
	}
}

/// <summary>
/// General text message with an optional share button (actionId 2) or link button, and a title
/// derived from its channel.
/// </summary>
public class InterTextMessage : Interstitial	
{
	public int id;
	public int msgId; // used for share Id
	public int channel;
	public string msg;
	public string addl;
	public string link;
	public string buttonText;
	public int actionId;
	
	public InterTextMessage() { }

    public override int Id() { return id; }
	
	/// <summary>
	/// Channels 2 and 6 share a heading, and any unlisted channel gets the generic heading.
	/// </summary>
	protected string channelText { get {
		switch (channel) {
		case 1:
			return "A Message From The Dealer";
		case 2:
			return "Special Announcement";
        case 3:
            return "Did You Know?";
		case 4:
			return "An Update From The Announcer's Booth";
		case 5:
            return "A Message From The Team Captain";
		case 6:
			return "Special Announcement";
		default:
			return "Special Message";
		}
	}}
	
	public override void ExtendForm<T>(MessageFormBuilderHC<T> fb, Element container)
	{
        Element row = new HCRow("Inter Text Message Row", container, false).row;
		
		// The channel title is applied only when the form's title is still empty, so a title set
		// earlier is kept.
		if (fb.titleTextElement.text.text == String.Empty) {
			fb.ChangeTitle(channelText);
		}
		
        new HCText("Msg Message", row, msg, 300).text
			.Configure(Configurations.textItemMessageWidth, Configurations.textAlignCenter)
			.Configure("formTextModerateFont");
        // With actionId 2, addl is the text the share button posts, so it is not also displayed.
        if (addl != null && addl != String.Empty && actionId != 2) {
            new HCText("Msg Addl", row, addl, 300).text
				.Configure(Configurations.textAlignCenter);
		}
	
		// An action button takes precedence over the link: with a positive actionId and button
		// text, link is ignored, and any actionId other than 2 only logs and shows no button.
		if (actionId > 0 && buttonText != null && buttonText != String.Empty) {
			if (actionId == 2) {
		        ButtonElement b = (ButtonElement) new HCButton("Msg Button", row, buttonText, 
					() => {
			            if(!SceneMgr.curtainUp){
			            	SceneMgr.ShowCurtain();
							SingletonViewBase<THS>.i.launcher.RequireLogin();
							SingletonViewBase<THS>.i.StartCoroutine(Singleton<DispatcherFB>.i.DoShare(msgId, addl));
						}
					})
						.button.Configure(Configurations.largeFormItemButtonSize)
						.Configure("formItemButtonStyle");
		        b.label.Configure("formItemButtonFont");
			} else {
				Log.DebugServer("Unknown action id " + actionId + " found in InterTextMessage");
			}
		} else if (link != null && link != String.Empty && buttonText != null && buttonText != String.Empty) {
	        ButtonElement b = (ButtonElement) new HCButton("Msg Button", row, buttonText, null).button
				.Configure(Configurations.largeFormItemButtonSize)
				.Configure("formItemButtonStyle");
	        b.label.Configure("formItemButtonFont");
			b.SetAction(() => {
				b.button.interactable = false;
				Application.OpenURL(link);
			});
		}
	}
}

/// <summary>
/// Shows famous players as photo blocks, arranged in horizontal strips of numPerStrip each.
/// </summary>
public class InterWallOfFame : Interstitial
{
	public int id;
	public Fame[] fames;
	/// <summary>
	/// Sets how many photo blocks share one strip; both the strip count and the strip index are
	/// derived from it.
	/// </summary>
	protected int numPerStrip = 4;
	
	public InterWallOfFame() { }

    /// <summary>
    /// True when any entry's userId matches the current user's id; an empty user id is never
    /// matched.
    /// </summary>
    protected bool isOnBoard { get {
        bool b = false;
		if (User.data.userId != String.Empty) {
	        foreach (Fame fame in fames) {
	        	if (fame.userId == User.data.userId) {
		        	b = true;
		            break;
		        }
	        }
		}
        return b;
    }}

    public override int Id() { return id; }
	
	public override void ExtendForm<T>(MessageFormBuilderHC<T> fb, Element container)
	{
    	Element heading = new HCRow("Inter WallOfFame Header Row", container, false).row;
    	Element boardOuter = new HCRow("Inter WallOfFame Body Row", container, false).row
			.Configure(Configurations.extraHighVerticalSpacing);
		
		// Rounds up: 10 entries at 4 per strip gives 2.5, so 3 strips holding 4, 4 and 2; zero
		// entries gives no strips.
		int stripNum = Mathf.CeilToInt(((float) fames.Length) / ((float) numPerStrip));
 		
		List<Element> strips = new List<Element>();
        for (int i = 0; i < stripNum; i++) {
            strips.Add(new HCRow("Strip " + i.ToString(), boardOuter, true).row);
        }
		
        // Players without a Facebook id see a note that the wall lists only Facebook-connected
        // players.
        if (User.data.fbId == String.Empty) {
	        new TextRow("Fame Msg", heading, "(Only Players Connected With Facebook)").text
				.Configure("formTextModerateFont");
        }
		
        for (int i = 0; i < fames.Length; i++) {
            Fame fame = fames[i];
            // Integer division picks the strip, so entry 5 goes to strip 1 and entry 8 to strip 2,
            // always within the strips created above.
            Element strip = strips[i / numPerStrip];
            
            PhotoBlock pb = new PhotoBlock(strip, fame.firstAndInit, 
				fame.description, 
            	fame.fbId, String.Empty);
            
            pb.dataBlock.Configure("goldOutlineImage").Configure(Configurations.wallOfFamePanelSize);
		}
	}
}

/// <summary>
/// Base class: ExtendForm adds nothing and Id returns 0, so a subclass that does not override
/// either behaves that way.
/// </summary>
public class Interstitial
{
	public Interstitial() { }
	
	public virtual void ExtendForm<T>(MessageFormBuilderHC<T> fb, Element container) where T : MessageForm { }

    public virtual int Id() { return 0; }
}

/// <summary>
/// One titled group of messages; msgs is typed object, so its elements can be of any type.
/// </summary>
public class InterstitialChunk
{
	public string title;
    public object[] msgs;
	
	public InterstitialChunk() { }
}

/// <summary>
/// An identified, titled collection of message chunks.
/// </summary>
public class InterstitialSet
{
	public int id;
	public string title;
	public InterstitialChunk[] chunks;
	
	public InterstitialSet() { }
}

/// <summary>
/// Someone to invite, identified by a Facebook id with its request id, or by an email. Each
/// constructor sets the identifiers it does not use to empty strings rather than null.
/// </summary>
public class Invitee
{
	public Invitee()
	{
		uid = String.Empty;
		fbId = String.Empty;
		fbRequestId = String.Empty;
		email = String.Empty;
	}
	
	public Invitee(string fbId, string fbRequestId)
	{
		uid = String.Empty;
		this.fbId = fbId;
		this.fbRequestId = fbRequestId;
		email = String.Empty;
	}
	
	public Invitee(string email)
	{
		uid = String.Empty;
		fbId = String.Empty;
		fbRequestId = String.Empty;
		this.email = email;
	}
	
	/// <summary>
	/// Eight static invitees built with the Facebook-id constructor, exposed together through
	/// testUsers.
	/// </summary>
	private static Invitee Maria = new Invitee("100000000000001", "fakeRqst") ;
	private static Invitee John = new Invitee("100000000000002", "fakeRqst") ;
	private static Invitee Dick = new Invitee("100000000000003", "fakeRqst") ;
	private static Invitee Charlie = new Invitee("100000000000004", "fakeRqst") ;
	private static Invitee Donna = new Invitee("100000000000005", "fakeRqst") ;
	private static Invitee Jennifer = new Invitee("100000000000006", "fakeRqst") ;
	private static Invitee Elizabeth = new Invitee("100000000000007", "fakeRqst") ;
	private static Invitee Helen = new Invitee("100000000000008", "fakeRqst") ;
	public static Invitee[] testUsers = {Maria, John, Dick, Charlie, Donna, Jennifer, Elizabeth, Helen};
	
	public string uid {
		get; set;
	}
	
	public string fbId {
		get; set;
	}
	
	public string fbRequestId {
		get; set;
	}
	
	public string email {
		get; set;
	}
}

public class MatchType
{
	public int id;
	public string description;
	public string title;
	public string features;
	public string betDesc;
	public int minBet;
	public int maxBet;
	public int length;
	public int hiddenCamReplays;
	public int freerollGold;
	public float firstPayout;
	public int casinoFee;
	public float casinoPct;
	public int blindSteps;
	public int numOpponents;
	public long durationMillis;
	public long acceptWithinMillis;
	
	public MatchType() { }

    /// <summary>
    /// Ids 4, 5, 11 to 16 and 21 to 26 map to the 14 definitions in User.gs; any other id returns
    /// matchTypeBad instead of null.
    /// </summary>
    public static MatchType fromId(int id)
    {
        switch (id) {
        case 4:
            return User.gs.matchTypeElimination;
        case 5:
            return User.gs.matchTypeDuplicate;
        case 21:
            return User.gs.matchTypePrivate1;
        case 22:
            return User.gs.matchTypePrivate2;
        case 23:
            return User.gs.matchTypePrivate3;
        case 24:
            return User.gs.matchTypePrivate4;
        case 25:
            return User.gs.matchTypePrivate5;
        case 26:
            return User.gs.matchTypePrivate6;
        case 11:
            return User.gs.matchTypePractice1;
        case 12:
            return User.gs.matchTypePractice2;
        case 13:
            return User.gs.matchTypePractice3;
        case 14:
            return User.gs.matchTypePractice4;
        case 15:
            return User.gs.matchTypePractice5;
        case 16:
            return User.gs.matchTypePractice6;
        default:
            return User.gs.matchTypeBad;
        }
    }

    /// <summary>
    /// Duration minus the acceptance window; for example, 86,400,000 minus 3,600,000 leaves
    /// 82,800,000 ms.
    /// </summary>
    public long minMillisToPlay { get {
		return durationMillis - acceptWithinMillis;
	}}
	
	/// <summary>
	/// Only types 4 and 5 pay a prize. A free entry returns User.gs.freerollGold, with this
	/// object's freerollGold acting only as the switch.
	/// </summary>
	public int NetPrize(int price)
	{
		if (id != 4 && id != 5) {
			return 0;
		}
		
		if (price == 0 && freerollGold > 0) {
			return User.gs.freerollGold;
		}

		// The product price × firstPayout is computed in float before the cut is taken: price
		// 1000, firstPayout 2.0 and casinoPct 0.1 give 0.9 × 2000 = 1800.
		return Mathf.RoundToInt((1.0f - casinoPct) * (price * firstPayout));
	}
}

/// <summary>
/// Subclasses supply the concrete MessageForm that this builder fills.
/// </summary>
public abstract class MessageFormBuilder : FormBuilder
{
	public abstract MessageForm MakeMessageForm();
}
