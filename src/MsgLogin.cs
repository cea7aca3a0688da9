/*
 * Builds the login dialog as two text rows and an Okay button. Each row's end-of-edit event pushes
 * its value into the form, and Okay calls the form's login. If any step throws, the partly built
 * form object is destroyed and the exception is rethrown, so no half-made window is left on
 * screen.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MsgLogin : MessageFormBuilderHC<MsgLoginForm>
{
    public MsgLogin() { }

    public override MessageForm MakeMessageForm()
    {
        try
        {
            Element body = BuildBase("Login", "Login");
            var emailRow = new InputRow("Email Row", body, "Email", string.Empty);
            emailRow.rightInput.inputField.onEndEdit.AddListener((string value) => this.form.SetEmail(value));
            var pwdRow = new InputRow("Pwd Row", body, "Password", string.Empty);
            pwdRow.rightInput.inputField.onEndEdit.AddListener((string value) => this.form.SetPassword(value));
            pwdRow.rightInput.inputField.inputType = InputField.InputType.Password;
            AddActionButton("Okay", () => this.form.DoLogin());
            // Passes null where the other builders pass a close handler such as form.DoOkay or
            // form.DoCancel.
            Configure(null);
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
