/*
 * Shows a bonus challenge for one seat as a popup with up to four toggle options, then queues what
 * follows on the table's side executor. Show fills the texts, resets the toggles, pauses the main
 * executor, clears the side executor and shows the seat's knob. Turning an option on calls
 * DoSelection, which enables the yes button. DoYes or DoNo then builds a serial run that hides the
 * knobs, plays that answer's optional mini-game and ends with one last step: DoYes submits the
 * side action with the prize, and DoNo resumes the main executor.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ChallengeManager : MonoBehaviour {
    public GameObject challengeList;

    public TextMeshProUGUI title;
    public TextMeshProUGUI description;
    public TextMeshProUGUI footnote;
    public Toggle option0, option1, option2, option3;
    public TextMeshProUGUI optionDesc0, optionDesc1, optionDesc2, optionDesc3;
    public Button yesButton;
    public TextMeshProUGUI yes, no;
    
    protected GeBonusChallenge challenge;
    protected bool initialized;

    protected void Init () {
        if( !initialized ) {
            initialized = true;
        }
    }

    public void Show (GeBonusChallenge challenge) {
        Init();
        this.challenge = challenge;

        title.text = challenge.title;
        description.text = challenge.description;
        footnote.text = challenge.footnote;
        yes.text = challenge.yesTerm;
        no.text = challenge.noTerm;

        // Yes stays disabled until an option is picked, so DoYes is not expected to run with no
        // selection.
        yesButton.interactable = false;

        // There are exactly four slots, so options past the fourth are never shown. With two
        // options, slots 0 and 1 are shown and slots 2 and 3 are hidden with empty text.
        for( int i=0; i < 4; i++ ){
            bool shouldShow = i < challenge.options.Length;
            if( i == 0 ){
                // Each toggle is reset to off so an answer from an earlier challenge does not
                // carry over.
                option0.isOn = false;
                option0.gameObject.SetActive( shouldShow );
                optionDesc0.text = shouldShow ? Utils.InsertSprites( challenge.options[i], 300 ) : string.Empty;
            } else if( i == 1 ){
                option1.isOn = false;
                option1.gameObject.SetActive( shouldShow );
                optionDesc1.text = shouldShow ? Utils.InsertSprites( challenge.options[i], 300 ) : string.Empty;
            } else if( i == 2 ){
                option2.isOn = false;
                option2.gameObject.SetActive( shouldShow );
                optionDesc2.text = shouldShow ? Utils.InsertSprites( challenge.options[i], 300 ) : string.Empty;
            } else if( i == 3 ){
                option3.isOn = false;
                option3.gameObject.SetActive( shouldShow );
                optionDesc3.text = shouldShow ? Utils.InsertSprites( challenge.options[i], 300 ) : string.Empty;
            }
        }

        // The side queue is cleared before the challenge is shown, so it holds only the steps this
        // challenge adds.
        Table.i.ex.Pause();
        Table.i.exSide.Clear();
        Table.i.players[challenge.seat].ShowKnob();
        gameObject.SetActive( true );
    }

    public void Hide () {
        gameObject.SetActive( false );
    }

    /// <summary>
    /// Checks the toggles in order 0 to 3 and returns the first one that is on, or -1 if none is.
    /// If several are on, the lowest index wins.
    /// </summary>
    protected int ChosenIndex () {
        int index = -1;
        if( option0.isOn ) {
            index = 0;
        } else if( option1.isOn ) {
            index = 1;
        } else if( option2.isOn ) {
            index = 2;
        } else if( option3.isOn ) {
            index = 3;
        }
        return index;
    }

    public void DoYes () {
        int selectedIndex = ChosenIndex();
        // With no challenge or no selection, nothing is queued and the popup stays open.
        if( challenge != null && selectedIndex >= 0 ) {
            HCRunSerial serial = new HCRunSerial( "ChallengeManager Serial Tree" );
            serial.FollowedBy(
                new HCActionDelegate( "Hide Knobs", () => {
                    Table.i.HideAllKnobs();
                } ).runner );

                if( challenge.yesMiniGame != null ) {
                    serial.FollowedBy(
                        challenge.yesMiniGame.GetRunnable() );
                }

                // The prize is paid only for an exact match. With correctIndex 2, picking 1 gives
                // 0.
                int prizeWon = selectedIndex == challenge.correctIndex ? challenge.prize : 0; 

                serial.FollowedBy(
                    new HCActionDelegate( "Submit Action", () => {
                        Table.i.SubmitSideAction( challenge.seat, challenge.code, challenge.recap, 0, prizeWon );
                    } ).runner );

            // The run is started at once, and the popup is hidden after it is queued.
            Table.i.exSide.Add( serial );
            Table.i.exSide.Run();
            Hide();
        }
    }

    public void DoSelection() {
        yesButton.interactable = true;
    }
    public void DoNo () {
        // The no path hides first and needs no selection.
        Hide();

        HCRunSerial serial = new HCRunSerial( "ChallengeManager Serial Tree" );

        serial.FollowedBy(
                    new HCActionDelegate( "Hide Knobs", () => {
                        Table.i.HideAllKnobs();
                    } ).runner );

        if( challenge.noMiniGame != null ) {
            serial.FollowedBy(
                challenge.noMiniGame.GetRunnable() );
        }

        // Unlike the yes path, this path ends by resuming the main executor and clearing the side
        // queue itself.
        serial.FollowedBy(
            new HCActionDelegate( "Hide-Resume", () => {
                Table.i.ex.Resume();
                Table.i.exSide.Clear();
            } ).runner );

        Table.i.exSide.Add( serial );
        Table.i.exSide.Run();
    }

}
