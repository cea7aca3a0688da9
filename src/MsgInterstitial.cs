/*
 * Builds interstitial dialogs one pass at a time, each pass rendering one entry of sets. Every
 * message in every chunk is cast to Interstitial and extends the form through its own list row.
 * Non-final passes get a Continue button that builds and shows the next pass, and the final pass
 * offers Next Hand or Start Playing unless the series is finished. The parameterless override
 * returns null, so building starts from the pass-indexed overload.
 */
using System;
using System.Collections.Generic;

public class MsgInterstitial : MessageFormBuilderHC<MsgInterstitialForm> {

  public long expiresMillis;
  public SeriesPlayer seriesPlayer;
  public bool cycleIsStarted, cycleIsFinished, seriesIsFinished;
  public InterstitialSet[] sets;
  public bool showAd;
  public bool showMainMenu;
  protected bool allButtons = true;

  public override MessageForm MakeMessageForm() {
	  return null;
  }

  public MessageForm MakeMessageForm(int pass) {
    // A pass past the end yields null; with 3 sets, pass 3 returns null and passes 0 to 2 build
    // forms.
    if(pass > sets.Length - 1) {
      return null;
    }
    try {
      var interstitialSet = sets[pass];
      // The last pass is pass == sets.Length - 1; with 3 sets, that is pass 2.
      bool last = pass >= sets.Length - 1;
      // The player id for the last real hand is set from seriesPlayer before the form is built, so
      // seriesPlayer must be non-null.
      User.lastRealHandId.playerId = seriesPlayer.id;

      var listElement = BuildBase("Interstitial", interstitialSet.title).Configure(new List<Configer>[]{
        Configurations.noVerticalPaddingSpacing
      });
      
      bool hiddenCamPhase = false;
      foreach(var chunk in interstitialSet.chunks) {
        foreach(var msg in chunk.msgs) {
          // A message that fails the cast, or whose ExtendForm throws, is skipped and the
          // remaining messages still render; a row it already added stays.
          try {
            var interstitial = (Interstitial)msg;
            // A message with id 3 sets hiddenCamPhase, which later skips the window adornment for
            // this pass.
            if(interstitial.Id() == 3) {
              hiddenCamPhase = true;
            }

            var listRow = AddListRow("Interstitial Row");
            interstitial.ExtendForm<MsgInterstitialForm>(this, listRow);
          }
          catch(Exception) {}
        }
      }
      
      if(allButtons && showMainMenu) {
        AddActionButton("Main Menu", delegate{Singleton<Dispatcher>.i.MainMenu(true);});
      }

      if(last) {
        if(seriesIsFinished) {
        }
        else {
          // Both actions set the table's fromInterstitial flag before dispatching; cycleIsStarted
          // chooses between the next hand and starting the series.
          AddActionButton(cycleIsStarted ? "Next Hand" : "Start Playing", cycleIsStarted ? (UnityEngine.Events.UnityAction)delegate{SingletonViewBase<Table>.i.fromInterstitial = true; Singleton<Dispatcher>.i.NextHand();} : delegate{SingletonViewBase<Table>.i.fromInterstitial = true; Singleton<Dispatcher>.i.StartSeries(false);});
        }
      }
      else {
        // The delegate captures pass, so each click builds and shows pass + 1 only when pressed.
        AddActionButton("Continue", delegate{MessageForm.ShowMessageForm(MakeMessageForm(pass + 1), null, false);});
      }

      Configure(null);

      if(!hiddenCamPhase) {
        SingletonSerialize<WindowAdorner>.i.Adopt(window.gameObject, new string[]{"interstitialSet"});
      }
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
