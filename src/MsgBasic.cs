/*
 * Builds a general message dialog. The title falls back to a default, the body text fills one list
 * row, and the action code can add one call-to-action button to that same row. Actions 1 and 2
 * fire a simple API event and then open an external page. Actions 4 and 5 raise the scene curtain,
 * require login and start a social-platform coroutine, and other codes add no extra button. A
 * close button is always added.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MsgBasic : MessageFormBuilderHC<MessageForm> {

  public string msg { get; set; }
  public string title { get; set; }
  public int action { get; set; }

  public override MessageForm MakeMessageForm() {
    try {
      // A null or empty title becomes "System Message".
      var list = BuildBase("Message", title != null && title != string.Empty ? title : "System Message");
      
      var rowElement = AddListRow("Body Row");
      var bodyText = new HCText("Body Text", rowElement, msg, 300);
      
      ButtonElement buttonElement = null;
      switch(action) {
        case 1:
          // Sends event 16 in a coroutine on THS.i, with no action on success and silent failure,
          // then opens the support page in the browser.
          buttonElement = (ButtonElement) new HCButton("Submit Feedback", rowElement, "Submit\nFeedback", delegate{
            THS.i.StartCoroutine(Api.SimpleEvent (16, 0, Success.noAction, Failure.failSilently));
            Application.OpenURL("http://support.example/support/tickets/new");
          }).button.Configure(new List<Configer>[]{
            Configurations.largeFormItemButtonSize,
            Configurations.middleCenter
          }).Configure(new[]{
            "formItemButtonStyle"
          });
          buttonElement.label.Configure(new[]{
            "formItemButtonFont"
          });
          break;
        case 5:
          buttonElement = (ButtonElement) new HCButton("Facebook Login", rowElement, "Connect With\nFacebook", delegate{
            // Returns at once while the scene curtain is already up, so a repeated tap does not
            // start a second login.
            if(SceneMgr.curtainUp) {
              return;
            }
            SceneMgr.ShowCurtain();
            THS.i.launcher.RequireLogin();
            // This callback lowers the curtain and closes the dialog once the FbLogin coroutine
            // invokes it.
            AfterMsg after = new AfterMsg(delegate{
              SceneMgr.HideCurtain();
              form.DoOkay();
            });
            THS.i.StartCoroutine(DispatcherFB.i.FbLogin(after));
          }).button.Configure(new List<Configer>[]{
            Configurations.largeFormItemButtonSize,
            Configurations.middleCenter
          }).Configure(new[]{
            "formItemButtonStyle"
          });
          buttonElement.label.Configure(new[]{
            "formItemButtonFont"
          });
          break;
        case 2:
          buttonElement = (ButtonElement) new HCButton("Submit Rating", rowElement, "Submit\nRating", delegate{
            // Same pattern as case 1, but with event 17 and the configured rating URL.
            THS.i.StartCoroutine(Api.SimpleEvent (17, 0, Success.noAction, Failure.failSilently));
            Application.OpenURL(Config.ratingURL);
          }).button.Configure(new List<Configer>[]{
            Configurations.largeFormItemButtonSize,
            Configurations.middleCenter
          }).Configure(new[]{
            "formItemButtonStyle"
          });
          buttonElement.label.Configure(new[]{
            "formItemButtonFont"
          });
          break;
        case 4:
          // The button label comes from User.gs, and no completion callback is passed to Recruit
          // here.
          buttonElement = (ButtonElement) new HCButton("Recruit Friends", rowElement, User.gs.recruitDoButton, delegate{
            if(SceneMgr.curtainUp) {
              return;
            }
            SceneMgr.ShowCurtain();
            THS.i.launcher.RequireLogin();
            THS.i.StartCoroutine(DispatcherFB.i.Recruit());
          }).button.Configure(new List<Configer>[]{
            Configurations.largeFormItemButtonSize,
            Configurations.middleCenter
          }).Configure(new[]{
            "formItemButtonStyle"
          });
          buttonElement.label.Configure(new[]{
            "formItemButtonFont"
          });
          break;
      }
      // Row and body-text alignment are applied after any button is added, and they apply to both
      // the text and the button in the row.
      rowElement.Configure(new List<Configer>[]{
        Configurations.verticalChildAlignUpperCenter
      });
      bodyText.text.Configure(new List<Configer>[]{
        Configurations.textAlignMiddleCenter
      });
      // Only for action 5 with no player id does the close button read as a smaller skip label;
      // every other case reads "Done".
      string doneLabel = action == 5 && !User.HasPlayerId() ? "<size=75%>Skip Facebook</size>" : "Done";
	    ButtonElement done = AddActionButton(doneLabel, delegate{form.DoOkay();});
      done.SetAction(delegate{form.DoOkay();});
      // No back handler is passed, unlike the other builders that pass form.DoOkay.
      Configure(null);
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
