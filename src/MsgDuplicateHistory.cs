/*
 * Builds a hand-history dialog for a two-sided match. Each cycle recap becomes a list row with the
 * home player's photo block, a centre column (hand number, two hole-card images, a replay button)
 * and the away player's block. The two net results are compared to colour the winner green and the
 * loser red, and placeholder text is used when the away side has no completed result. The replay
 * button replays only the home hand, or compares both hands once the away side has completed it.
 * matchSnapshot and cycleRecaps must be set before building.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MsgDuplicateHistory : MessageFormBuilderHC<MessageForm> {

  public DuplicateSnapshot matchSnapshot { get; set; }
  public CycleRecap[] cycleRecaps { get; set; }
  public long expiresMillis;
  /// <summary>
  /// Reads the final element, so it needs a non-empty cycleRecaps.
  /// </summary>
  public CycleRecap lastRecap { get { return cycleRecaps[cycleRecaps.Length - 1]; } }

  public override MessageForm MakeMessageForm() {
    try {
      var body = BuildBase("Duplicate History", "Hand History");

      // With zero recaps no rows are built, and the dialog shows only its Done button.
      if(cycleRecaps.Length > 0) {
        for (int i = 0; i < cycleRecaps.Length; i++) {
          var matchSnap = matchSnapshot;
          
          var rowElement = AddListRow("Cycle Row");
					
          // A horizontal panel holds three panels of one third width each: home, centre and away.
          var scoresPC = new HCPanel("Scoreboard Panel", rowElement).Horizontal();
          var homePC = (PanelElement) new HCPanel("Home Panel", scoresPC).panel.Configure(new List<Configer>[]{
            Configurations.verticalNoForce,
            Configurations.verticalChildAlignUpperCenter,
            Configurations.thirdRowWidth
          }).Configure(new[]{
            "goldOutlineImage"
          });
          var centerPC = (PanelElement) new HCPanel("Center Panel", scoresPC).panel.Configure(new List<Configer>[]{
            Configurations.thirdRowWidth,
            Configurations.recapCenterPanelLayout
          }).Configure(new[]{
            "noImage"
          });
          var awayPC = (PanelElement) new HCPanel("Away Panel", scoresPC).panel.Configure(new List<Configer>[]{
            Configurations.verticalNoForce,
            Configurations.verticalChildAlignUpperCenter,
            Configurations.thirdRowWidth
          }).Configure(new[]{
            "goldOutlineImage"
          });

          // Inside the centre panel, the normal panel receives the cards panel, and the extra
          // panel stays empty in this method.
          var numberPC = (PanelElement) new HCPanel("Normal Panel", centerPC).panel.Configure(new List<Configer>[]{
            Configurations.recapNormalPanelLayout
          }).Configure(new[]{
            "noImage"
          });
          var extraPC = (PanelElement) new HCPanel("Extra Panel", centerPC).panel.Configure(new List<Configer>[]{
            Configurations.recapExtraPanelLayout
          }).Configure(new[]{
            "noImage"
          });
          
          var cardsPC = new HCPanel("Cards Panel", numberPC).panel.Configure(new List<Configer>[]{
            Configurations.verticalChildAlignMiddleCenter,
            Configurations.recapCardsPanelLayout
          }).Configure(new[]{
            "noImage"
          });

          var itemContent = cycleRecaps[i];
          var home = itemContent.HomePlace();
          var away = itemContent.AwayPlace();
          
          string homeValue = string.Empty;
          string awayValue = string.Empty;
          // The away result counts only if it exists and has at least one completed hand;
          // otherwise its net is never compared.
          bool awayPopulated = away != null && away.numCompleted > 0;
          // A tie or a missing away result leaves both texts uncoloured; for example, home net 120
          // and away net 120 give plain text on both sides. Without an away result, the away text
          // depends on whether an opponent exists and whether the match is still playable.
          if(!awayPopulated || away.net == home.net) {
            homeValue = "Hand: " + Utils.FormatWithSign(home.net);
            if(awayPopulated) {
              awayValue = "Hand: " + Utils.FormatWithSign(away.net);
            }
            else if(matchSnap.awayFinish != null) {
              awayValue = matchSnap.isStillPlayable ? "Hand: Not Yet Played" : "Hand: Did Not Play";
            }
            else {
              awayValue = "Hand: N/A";
            }
          } else if(awayPopulated && away.net > home.net) {
            homeValue = "<color=" + Constants.redHex + ">Hand: " + Utils.FormatWithSign(home.net) + "</color>";
            awayValue = "<color=" + Constants.greenHex + ">Hand: " + Utils.FormatWithSign(away.net) + "</color>";
          } else {
            homeValue = "<color=" + Constants.greenHex + ">Hand: " + Utils.FormatWithSign(home.net) + "</color>";
            awayValue = "<color=" + Constants.redHex + ">Hand: " + Utils.FormatWithSign(away.net) + "</color>";
          }

          // The placeholder name for a missing opponent depends on whether the series is graded.
          string emptyIdentityName = matchSnapshot.series.graded ? "No Opponent" : "???";

          // Only the blocks for real players receive an fbId; the placeholder away block is built
          // without one.
          new PhotoBlock(homePC, matchSnap.homeFinish.user.firstAndInit, homeValue, matchSnap.homeFinish.user.fbId);

          if(matchSnap.awayFinish != null) {
            new PhotoBlock(awayPC, matchSnap.awayFinish.user.firstAndInit, awayValue, matchSnap.awayFinish.user.fbId);
          }
          else {
            new PhotoBlock(awayPC, emptyIdentityName, awayValue);
          }
          
          var numberTitle = "Hand Number";
          // cycleNum counts from zero, so a recap with cycleNum 0 is shown as "Hand 1".
          new HCText(numberTitle, cardsPC, "Hand " + (itemContent.cycleNum + 1)).text.Configure(new List<Configer>[]{
            Configurations.textAlignCenter
          });

          var cardPairPC = (PanelElement) new HCPanel("Hole Cards", cardsPC).panel.Configure(new List<Configer>[]{
            Configurations.cardHistoryGridSize
          }).Configure(new[]{
            "noImage"
          });
          // Exactly the first two hole cards are shown, so each recap's hand needs at least two.
          new HCImage("Hole 0", cardPairPC, itemContent.hand.hole[0]);
          new HCImage("Hole 1", cardPairPC, itemContent.hand.hole[1]);

          // Buttons

          string label = string.Empty;
          UnityEngine.Events.UnityAction action = null;

          if(away == null || away.numCompleted < 1) {
            // Identifies the home player's hand by player id, series id, cycle number, user ids
            // and net. The director receives no second id, so only this hand is replayed.
            ReplayId rid = new ReplayId(matchSnap.homeFinish.playerId, matchSnap.series.id, itemContent.cycleNum, matchSnap.homeFinish.user.fbId, matchSnap.homeFinish.user.team.id, home.net);
            ReplayDirector rd = new ReplayDirector(rid, null, true);
            label = "Hidden Cam\nReplay";
            // rd is declared inside the loop body, so each button's delegate captures its own hand
            // and not the last one built.
            action = delegate{Singleton<Dispatcher>.i.ReplayHandFromOutsideTable(rd.toJson(), false, true);};
          } else {
            ReplayId rid = new ReplayId(matchSnap.homeFinish.playerId, matchSnap.series.id, itemContent.cycleNum, matchSnap.homeFinish.user.fbId, matchSnap.homeFinish.user.team.id, home.net);
            // The second id describes the away player's run of the same cycle, which lets the
            // director compare the two hands.
            ReplayId oid = new ReplayId(matchSnap.awayFinish.playerId, matchSnap.series.id, itemContent.cycleNum, matchSnap.awayFinish.user.fbId, matchSnap.awayFinish.user.team.id, away.net);
            ReplayDirector rd = new ReplayDirector(rid, oid, true);
            label = "Hidden Cam\nCompare";
            action = delegate{Singleton<Dispatcher>.i.ReplayHandFromOutsideTable(rd.toJson(), false, true);};
          }
          var replayButton = (ButtonElement) new HCButton("Hand Detail Button", cardsPC, label, action).button.Configure(new List<Configer>[]{
            Configurations.tallFormItemButtonSize
          }).Configure(new[]{
            "formItemButtonStyle"
          });
          replayButton.label.Configure(new[]{
            "formItemButtonFont"
          });
        }
      }
      
      // The Done button and the back handler both close the form.
      AddActionButton("Done", delegate{form.DoOkay();});
      Configure(form.DoOkay);
      SingletonSerialize<WindowAdorner>.i.Adopt(window.gameObject, new string[]{"formSet"});
      AttachVerticalScrollbar();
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
