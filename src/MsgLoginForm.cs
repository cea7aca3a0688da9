/// <summary>
/// Keeps what was typed into the login form and signs in with it.
/// </summary>
public class MsgLoginForm : MessageForm {
    protected string email = string.Empty;
    protected string password = string.Empty;

    public void SetEmail(string value) {
        email = value;
    }

    public void SetPassword(string value) {
        password = value;
    }

    /// <summary>
    /// A refused login lowers the curtain and shows the server's reason over this form, so the
    /// player can try again.
    /// </summary>
    public void DoLogin() {
        if (SceneMgr.curtainUp) {
            return;
        }
        SceneMgr.ShowCurtain();
        THS.i.StartCoroutine(Api.Login(email, password, Success.loginToResumeOrLobby, err => {
            SceneMgr.HideCurtain();
            ShowSystemMessage(err.resultBody[0].errMsg);
        }));
    }
}
