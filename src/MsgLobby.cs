/*
 * Builds the lobby dialog as one list. It holds an optional general message, then sections for
 * invites and for current and upcoming bonus events, each headed only when its array is non-empty.
 * After these come a history header and every open and past match. Each entry builds its own
 * listing through BuildMatchListing with this builder. The buttons and back handler depend on
 * scene depth, and a successful build is reported to ExceptionHandler before the form is returned.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class MsgLobby : MessageFormBuilderHC<MessageForm> {

  public string generalMessage;
  public object[] openMatches;
  public object[] pastMatches;
	public BonusRecap[] currentBonusRecaps;
	public BonusRecap[] upcomingBonusRecaps;
	public PrivateInvite[] invites;

  public override MessageForm MakeMessageForm() {
    try {
			var list = (ListElement) BuildBase("Lobby", "Lobby").Configure(new List<Configer>[]{
		    Configurations.normalVerticalSpacing
		  });

			// The general message row appears only for a non-null, non-empty string.
			if(generalMessage != null && generalMessage != string.Empty) {
				new TextRow("General Message", list, generalMessage).text.Configure(new string[]{
					"formTextModerateFont"
				});
			}
		  if(invites.Length > 0) {
				new TextRow("Invites Header", list, "Open Invitations").text.Configure(new string[]{
					"formTextMajorFont"
				});
			
				foreach(var invite in invites) {
					// Each invite gets a new row of its own; open and past matches below are given
					// the list itself instead.
					invite.BuildMatchListing<MessageForm>(this, new HCRow("Invites Data", list, false).row);
				}
			}
			if(currentBonusRecaps.Length > 0) {
				new TextRow("Current Events Header", list, "Current " + User.userStrings.specialEventsString).text.Configure(new string[]{
					"formTextMajorFont"
				});
			
				foreach(var bonusRecap in currentBonusRecaps) {
					bonusRecap.BuildMatchListing<MessageForm>(this, new HCRow("Current Events Data", list, false).row);
				}
			}
			if(upcomingBonusRecaps.Length > 0) {
				new TextRow("Upcoming Events Header", list, "Upcoming " + User.userStrings.specialEventsString).text.Configure(new string[]{
					"formTextMajorFont"
				});
			
				foreach(var bonusRecap in upcomingBonusRecaps) {
					bonusRecap.BuildMatchListing<MessageForm>(this, new HCRow("Upcoming Events Data", list, false).row);
				}
			}
			// The header wording depends only on whether both match arrays are empty; invites and
			// events do not affect it.
			if(openMatches.Length <= 0 && pastMatches.Length <= 0) {
				new TextRow("No History", list, "No Match History Available").text.Configure(new string[]{
					"formTextMajorFont"
				});
			}
			else {
				new TextRow("Your History", list, "Your Current and Recent Matches").text.Configure(new string[]{
					"formTextMajorFont"
				});
			}
			
      for(int i = 0; i < openMatches.Length; i++) {
        // Every entry must be a V2Snapshot, or the cast throws and the catch destroys the partly
        // built form.
        V2Snapshot item = (V2Snapshot)openMatches[i];
				item.BuildMatchListing<MessageForm>(this, list);
      }

      for(int i = 0; i < pastMatches.Length; i++) {
        V2Snapshot item = (V2Snapshot)pastMatches[i];
				item.BuildMatchListing<MessageForm>(this, list);
      }
      
      // Exactly one of Main Menu (depth 0) and Back (depth above 0) is added, ahead of Refresh
      // Lobby and New Match.
      if(SceneMgr.CurrentDepth() == 0) {
        AddActionButton("Main Menu", delegate{Singleton<Dispatcher>.i.MainMenu(true);});
	    }
      if(SceneMgr.CurrentDepth() > 0) {
        AddActionButton("Back", delegate{form.DoOkay();});
	    }
	    AddActionButton("Refresh Lobby", delegate{Singleton<Dispatcher>.i.Lobby(false);});
	    AddActionButton("New Match", delegate{Singleton<Dispatcher>.i.NewMatch();});
      // A back handler is installed only below the top scene depth, which matches the Back button.
      System.Action back = SceneMgr.CurrentDepth() > 0 ? (System.Action)form.DoOkay : null;
      Configure(back);

      SingletonSerialize<WindowAdorner>.i.Adopt(window.gameObject, new string[]{"formSet"});
      AttachVerticalScrollbar();

			// Reached only after the whole form is built, so a failed build never reports success.
			ExceptionHandler.LobbySucceeded();
      return form;
    }
    catch(Exception ex) {
      if(formGO != null) {
        UnityEngine.Object.Destroy(formGO);
      }
      throw ex;
    }
  }
}
