/*
 * Shows either check/bet or call/fold/raise choices for the user's turn and drops the other set;
 * raise is also removed when canRaise is false. The call label is capped at the user's stack, so a
 * need of 500 with a stack of 300 reads as a call of 300. Each action hands off to DecisionMgr and
 * then destroys the panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class BetTypePanel : MonoBehaviour {
    public bool checkBetMode;
    public bool callFoldRaiseMode;
    public bool canRaise;
    public GameObject callFoldRaiseButtons, checkBetButtons, raiseButton;
    public TextMeshProUGUI callText;

    protected void Start() {
        if (checkBetMode) {
            Destroy(callFoldRaiseButtons);
        } else {
            Destroy(checkBetButtons);
            callText.text = "Call " + Utils.Romanize(Mathf.Min(DecisionMgr.rqst.need.amt, Table.i.userPlayer.stack));
            if (!canRaise) {
                Destroy(raiseButton);
            }
        }
        EventSystem.current.SetSelectedGameObject(null);
    }

    protected void Hide() {
        Destroy(gameObject);
    }

    public void DoCheckV2() {
        DecisionMgr.DoCheck();
        Hide();
    }

    public void DoBet() {
        DecisionMgr.ShowBetForm();
        Hide();
    }

    public void DoFold() {
        DecisionMgr.DoFold();
        Hide();
    }

    public void DoCall() {
        DecisionMgr.DoCall();
        Hide();
    }

    public void DoRaise() {
        DecisionMgr.ShowRaiseForm();
        Hide();
    }
}
