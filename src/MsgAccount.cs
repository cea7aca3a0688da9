/*
 * Builds an account dialog whose list shows the user's gold balance, match wins and lifetime match
 * gold as label-value rows, with a Back button and a back handler that both close the form;
 * userData and userGlory must be set before MakeMessageForm runs.
 */
using System;
using UnityEngine;

public class MsgAccount : MessageFormBuilderHC<MessageForm> {

  public UserData userData { get; set; }
  public UserGlory userGlory { get; set; }

  protected void AddRow(Element parent, string label, string value) {
    var row = new DualDisplayRow("Ranking Row", parent, label, value);
  }

  public override MessageForm MakeMessageForm(){
    try {
      
      Element le = BuildBase("Account", "Account: " + User.fullName);
      AddRow(le, "Balance of Gold Coins", Utils.FormatPositiveNumber(userData.goldBalanceNonNeg));
      AddRow(le, "Matches Won", Utils.FormatPositiveNumber(userGlory.matchWins));
      AddRow(le, "Lifetime Match Gold Won", Utils.FormatPositiveNumber(userGlory.gold));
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
