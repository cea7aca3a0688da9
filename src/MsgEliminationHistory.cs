/*
 * Builds a hand-history dialog for a single-player elimination match. Each cycle recap becomes a
 * highlighted list row whose centre panel shows the hand number with the home net result, the two
 * hole cards and a replay button. Only the player's own hand can be replayed, and the
 * hidden-camera option is offered only when the match has no hands left to play or is inactive.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MsgEliminationHistory : MessageFormBuilderHC<MessageForm> {

  public EliminationSnapshot matchSnapshot { get; set; }
  public CycleRecap[] cycleRecaps { get; set; }
  public long expiresMillis;
  public CycleRecap lastRecap { get { return cycleRecaps[cycleRecaps.Length - 1]; } }

  public override MessageForm MakeMessageForm() {
    try {
      var body = BuildBase("Elimination History", "Hand History");
			
      if(cycleRecaps.Length > 0) {
        for (int i = 0; i < cycleRecaps.Length; i++) {
          // Rows centre their children and turn on their image, which gives each hand a
          // highlighted background.
          var rowElement = AddListRow("Cycle Row").Configure(new List<Configer>[]{
		        Configurations.verticalChildAlignMiddleCenter,
            Configurations.activateImage
		      });

          var scoresPC = new HCPanel("Center Panel", rowElement).panel.Configure(new List<Configer>[]{
            Configurations.thirdRowWidth,
            Configurations.recapCenterPanelLayout
          }).Configure(new[]{
            "noImage"
          });

          var numberPC = (PanelElement) new HCPanel("Normal Panel", scoresPC).panel.Configure(new List<Configer>[]{
            Configurations.recapNormalPanelLayout
          }).Configure(new[]{
            "noImage"
          });
          var extraPC = (PanelElement) new HCPanel("Extra Panel", scoresPC).panel.Configure(new List<Configer>[]{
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

          var matchSnap = matchSnapshot;
          var itemContent = cycleRecaps[i];
          // The snapshot's single finish supplies the player and user ids for every replay id
          // built in this loop.
          var finish = matchSnap.finish;
          var home = itemContent.HomePlace();

          var homeValue = Utils.FormatWithSign(home.net);


          var numberTitle = "Hand Number";

          // True when no hands remain or the match is no longer active. An active match with hands
          // left gives false, so the label loses its hidden-cam line and false is passed to the
          // dispatcher.
          bool canHiddenCam = !matchSnapshot.moreHandsToPlay || !matchSnapshot.active;
          
          // One text element holds both lines; a recap with cycleNum 2 shows "Hand 3" above its
          // signed net.
          new HCText(numberTitle, cardsPC, "Hand " + (itemContent.cycleNum + 1) + "\n" + homeValue).text.Configure(new List<Configer>[]{
            Configurations.textAlignCenter
          });

          var cardPairPC = (PanelElement) new HCPanel("Hole Cards", cardsPC).panel.Configure(new List<Configer>[]{
            Configurations.cardHistoryGridSize
          }).Configure(new[]{
            "noImage"
          });
          new HCImage("Hole 0", cardPairPC, itemContent.hand.hole[0]);
          new HCImage("Hole 1", cardPairPC, itemContent.hand.hole[1]);

          // This initial label is always overwritten before the button is built.
          var label = "Hand Detail";
          UnityEngine.Events.UnityAction action;
          ReplayId rid = new ReplayId(finish.playerId, matchSnap.series.id, itemContent.cycleNum, finish.user.fbId, finish.user.team.id, home.net);
					ReplayDirector rd = new ReplayDirector(rid, null, true);
				  label = (canHiddenCam ? "Hidden Cam\n" : string.Empty) + "Replay";
				  // rd and canHiddenCam are declared in the loop body, so each button replays its
				  // own hand with its own flag.
				  action = delegate{Singleton<Dispatcher>.i.ReplayHandFromOutsideTable(rd.toJson(), false, canHiddenCam);};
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
			
			// The Back button and the back handler both close the form.
			AddActionButton("Back", delegate{form.DoOkay();});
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
