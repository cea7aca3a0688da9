/*
 * Edits the user's display and sound options. Any toggle or slider change shows the apply button
 * and relabels the back button "Cancel". DoChangeSettings reads the toggles and sends them with
 * Api.ApplySettings. Toggles for side options, hand guesses and chatter are read only when the
 * matching game setting enables them; otherwise the value sent is true.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SettingsUpdateBody
{
    public UserSettings userSettings;
}

public class MsgSettingsForm : MessageForm
{
	public Toggle showSpeechToggle { get; set; }
    public Toggle showPeeksToggle { get; set; }
    public Toggle showGuessesToggle { get; set; }
    public Toggle showPotSplitsToggle { get; set; }
    public Toggle showSideBetsToggle { get; set; }
    public Toggle showEmotionsToggle { get; set; }
    public Toggle showChatterToggle { get; set; }
    public Toggle playSoundEffectsToggle { get; set; }
    public Toggle playCrowdSoundsToggle { get; set; }
    public Slider volumeSlider { get; set; }

    public Button applyButton { get; set; }

    public TextMeshProUGUI okText { get; set; }

    /// <summary>
    /// The state argument is unused. Any change marks the form as edited, and BecomeVisible clears
    /// that mark each time the form is shown.
    /// </summary>
    public void ToggleChanged(bool state)
    {
        applyButton.gameObject.SetActive(true);
        okText.text = "Cancel";
    }

    public void SoundToggleChanged(bool state)
    {
        // Crowd sounds can be changed only while sound effects are on. The crowd toggle keeps its
        // own value either way.
        if (playSoundEffectsToggle.isOn) {
            playCrowdSoundsToggle.interactable = true;
        } else {
            playCrowdSoundsToggle.interactable = false;
        }

        ToggleChanged(state);
    }

    public void SpeechToggleChanged(bool state)
    {
        // The side-option toggles follow the speech toggle only when side options are enabled in
        // the game settings. The guesses toggle also needs hand guesses to be enabled.
        if (showSpeechToggle.isOn) {
            // If side options was previously turned off, ignore.
            if (User.gs.showSideOptions) {
                showPeeksToggle.interactable = true;
                if (User.gs.showHandGuesses) {
                    showGuessesToggle.interactable = true;
                }
                showPotSplitsToggle.interactable = true;
                showSideBetsToggle.interactable = true;
            }
        } else {
            if (User.gs.showSideOptions) {
                showPeeksToggle.interactable = false;
                if (User.gs.showHandGuesses) {
                    showGuessesToggle.interactable = false;
                }
                showPotSplitsToggle.interactable = false;
                showSideBetsToggle.interactable = false;
            }
        }

        ToggleChanged(state);
    }

    public void SliderChanged(float state)
    {
        applyButton.gameObject.SetActive(true);
        okText.text = "Cancel";
    }

    public override void BecomeVisible(int depth)
    {
        // This runs after base.BecomeVisible, so the form always opens unedited, with the apply
        // button hidden.
        base.BecomeVisible(depth);
        applyButton.gameObject.SetActive(false);
        okText.text = "Back";
    }

    public void DoChangeSettings()
    {
        if (SceneMgr.curtainUp) {
            return;
        }

        SceneMgr.ShowCurtain();
        // Auto-fold, awards and volume are fixed values here, not read from controls, so the
        // volume slider's position is never sent.
        bool sendAutoFold = true;
        bool showSpeech = showSpeechToggle.isOn;;
        bool showEmotions = showEmotionsToggle.isOn;
        // A toggle hidden by the game settings sends true. For example, with showSideOptions off,
        // peeks, guesses, pot splits and side bets are all sent as true.
        bool showPeeks = User.gs.showSideOptions ? showPeeksToggle.isOn : true;
        bool showHandGuesses = (User.gs.showSideOptions && User.gs.showHandGuesses) ? showGuessesToggle.isOn : true;
        bool showPotSplits = User.gs.showSideOptions ? showPotSplitsToggle.isOn : true;
        bool showSideBets = User.gs.showSideOptions ? showSideBetsToggle.isOn : true;
        bool giveAwards = true;
        bool showChatter = User.gs.showChatter ? showChatterToggle.isOn : true;
        bool effectsOn = playSoundEffectsToggle.isOn;
        bool crowdSoundsOn = playCrowdSoundsToggle.isOn;
        float volume = 1.0f;

        THS.i.StartCoroutine(
            Api.ApplySettings(
                sendAutoFold,
                showSpeech,
                showPeeks,
                showHandGuesses,
                showPotSplits,
                showSideBets,
                showEmotions,
                giveAwards,
                showChatter,
                effectsOn,
                crowdSoundsOn,
                volume,
                Success.applySettings,
                Failure.failSilently
            )
        );

        // The curtain is lowered, the table flagged dirty and the confirmation shown right after
        // the coroutine starts, without waiting for the server's reply.
        SceneMgr.HideCurtain();
        Table.i.dirty = true;

        ShowSystemMessage("Your settings have been updated.", null, true, 0, string.Empty);
    }
}
