/*
 * Builds the settings form with one checkbox row per user setting. Each box starts from
 * userSettings, and each toggle is stored on the form. Game settings flags gate some rows: peeks,
 * pot splits and side bets need showSideOptions, hand guesses also need showHandGuesses, and
 * chatter needs showChatter. Back and Apply Changes are stored on the form too, and closing calls
 * DoOkay.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MsgSettings : MessageFormBuilderHC<MsgSettingsForm>
{
    public MsgSettings() { }

	public UserSettings userSettings
	{
		get; set;
	}

	/// <summary>
	/// isOn is set before the listener is added, so the starting value does not invoke the handler.
	/// </summary>
	public Toggle AddToggleRow(Element list, string labelText, bool isOn, UnityAction<bool> te)
	{
        var optionsRow = new CheckboxRow("Option " + labelText, list, labelText);
		optionsRow.rightCheck.toggle.isOn = isOn;
		optionsRow.rightCheck.toggle.onValueChanged.AddListener(te);
		return optionsRow.rightCheck.toggle;
	}

    public override MessageForm MakeMessageForm()
    {
        try
        {
			Element body = BuildBase("Settings", "Options and Settings");

			var settings = userSettings;

			form.showSpeechToggle = AddToggleRow(body, "Show Player Speech Bubbles:", settings.showSpeech, form.SpeechToggleChanged);
			if (User.gs.showSideOptions)
			{
				form.showPeeksToggle = AddToggleRow(body, "Offer Card Peeks (If Showing Speech):", settings.showPeeks, form.ToggleChanged);
				if (User.gs.showHandGuesses)
				{
					form.showGuessesToggle = AddToggleRow(body, "Offer Hand Guess Bonuses (If Showing Speech):", settings.showGuesses, form.ToggleChanged);
				}
				form.showPotSplitsToggle = AddToggleRow(body, "Offer Split Pots (If Showing Speech):", settings.showPotSplits, form.ToggleChanged);
				form.showSideBetsToggle = AddToggleRow(body, "Offer Side Bets (If Showing Speech):", settings.showSideBets, form.ToggleChanged);
			}
			form.playSoundEffectsToggle = AddToggleRow(body, "Play Sound Effects:", settings.playSoundEffects, form.SoundToggleChanged);
			form.playCrowdSoundsToggle = AddToggleRow(body, "Include Crowd Sounds, Too:", settings.playCrowdSounds, form.ToggleChanged);
			// The crowd sounds box starts disabled when sound effects are off. The sound effects
			// box has its own handler, SoundToggleChanged, instead of the shared ToggleChanged.
			form.playCrowdSoundsToggle.interactable = settings.playSoundEffects;
			form.showEmotionsToggle = AddToggleRow(body, "Show Player Emotions:", settings.showEmotions, form.ToggleChanged);
			if (User.gs.showChatter)
			{
                form.showChatterToggle = AddToggleRow(body, "Show 'Heard in the Crowd':", settings.showChatter, form
					.ToggleChanged);
            }
			
			// Stores the Back button's TextMeshPro text and the Apply button on the form, so the
			// form has direct access to both.
			form.okText = AddActionButton("Back", () => form.DoOkay()).button.GetComponentInChildren<TMPro.TextMeshProUGUI>();
			form.applyButton = AddActionButton("Apply Changes", () => form.DoChangeSettings()).button;

			Configure(form.DoOkay);
			SingletonSerialize<WindowAdorner>.i.Adopt(this.window.gameObject, "formSet");
			AttachVerticalScrollbar();
			
			return form;
		}
		catch (System.Exception e)
		{
			if (this.formGO != null)
			{
				Object.Destroy(this.formGO);
			}
			throw e;
		}
	}
}
