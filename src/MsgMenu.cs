/*
 * Builds the main menu as one vertical column of large buttons. Each button hands off to a
 * dispatcher action, a system message or a web page. A connect button appears only when the user
 * has no linked Facebook id, whether null or empty. The recruit button appears only when
 * recruiting is enabled and the Facebook SDK is initialized or the code runs in the editor. Both
 * the Back button and the form's close handler call DoOkay.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Events;

public class MsgMenu : MessageFormBuilderHC<MsgMenuForm>
{
    public MsgMenu() { }

    protected GameObject AddItem(Element parent, string desc, UnityAction action)
    {
        // Styles the button with two Configure calls, one for size and one for a named style, and
        // gives the label its own named font. Returns the GameObject so a caller, as with the
        // connect button, can keep it on the form.
        HCButton bldr = new HCButton("Menu Button", parent, desc, action);
        bldr.button.
            Configure(Configurations.mainMenuButtonSize).
            Configure("mainMenuButtonStyle");
        bldr.button.label.Configure("mainMenuButtonFont");
        return bldr.button.gameObject;
	}

    public override MessageForm MakeMessageForm()
    {
        try
        {
            Element body = BuildBase("Main Menu", "Main Menu");
            
            Element row = new HCRow("Main Menu Row", body, false).row.
                Configure(
                    Configurations.verticalNoForceHeight,
                    Configurations.verticalChildAlignUpperCenter).
                Configure(Constants.mainMenuRowImage);

			if (User.data.fbId == null || User.data.fbId == string.Empty)
			{
				form.connectButton = AddItem(row, "Connect With Facebook",
					() => MessageForm.ShowSystemMessage(
						User.userStrings.fbConnectString, 
						null, 
						true, 
						5, 
						"Connect With Facebook"));
			}

			if (User.gs.recruitEnabled)
			{
				if (FB.IsInitialized || Config.onEditor)
				{
                    AddItem(row, User.gs.recruitMainMenuButton,
                        () => Singleton<Dispatcher>.i.ExplainRecruit());
                }
            }

			AddItem(row, "Lobby and New Match Setup", () => Singleton<Dispatcher>.i.LobbyOverlay());

			AddItem(row, "Options and Settings", () => Singleton<Dispatcher>.i.Settings());

            AddItem(row, "Store", () => Singleton<Dispatcher>.i.StandaloneStore());

            AddItem(row, "Your Account ", () => Singleton<Dispatcher>.i.Account());

            AddItem(row, "Status Levels", () => Singleton<Dispatcher>.i.Statuses());
            
            AddItem(row, "FAQ", () => Application.OpenURL("http://www.cardgame.example/faq/"));

			AddActionButton("Back", () => form.DoOkay());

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
