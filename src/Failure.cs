/// <summary>
/// Handlers for failed server calls, the counterpart of Success. Each brings the curtain down; the
/// "paths" ones choose where the user goes next: after the client's own network error (Api.networkErr)
/// the step can simply be tried again, after the server's refusal the user goes on from the lobby.
/// </summary>
public class Failure {

    /// <summary>
    /// Shows the message, then asks for the lobby again (Utils.MainShellErrHandler).
    /// </summary>
    public static Api.FailureHdlr msgAndRetryLobby = new Api.FailureHdlr(
        err => {
            Utils.MainShellErrHandler(err);
        }
    );

    /// <summary>
    /// Nothing is shown: the failure is logged and the user stays where they are.
    /// </summary>
    public static Api.FailureHdlr failSilently = new Api.FailureHdlr(
        err => {
            Log.Debug("Failing silently: " + Utils.ErrMsg(err));
            SceneMgr.HideCurtain();
        }
    );

    /// <summary>
    /// After a next hand, series or replay of the series could not be had: the message, then the
    /// lobby, which lists the match to resume.
    /// </summary>
    public static Api.FailureHdlr pathsAfterGetHandAttempt = new Api.FailureHdlr(Utils.MainShellErrHandler);

    /// <summary>
    /// After a decision (or the interstitial that follows a level) was not taken: the message, then
    /// on a network error the series' latest hand is asked for from its start and the table rebuilt
    /// with it, so the table shows the hand as the server has it; on the server's refusal the lobby.
    /// </summary>
    public static Api.FailureHdlr pathsAfterDecisionAttempt = new Api.FailureHdlr(
        err => {
            SceneMgr.HideCurtain();
            bool retry = err == Api.networkErr;
            MessageForm.ShowSystemMessage(Utils.ErrMsg(err), () => {
                if (retry) SingletonViewBase<Table>.i.GetHand("1");
                else Singleton<Dispatcher>.i.Lobby(true);
            });
        }
    );

    /// <summary>
    /// After a new match was not started: the message over the new-match form, which stays open so
    /// the user can change the choice or try again.
    /// </summary>
    public static Api.FailureHdlr pathsAfterSelectionAttempt(MsgNewMatchForms form) {
        Api.FailureHdlr h = new Api.FailureHdlr(
            err => {
                SceneMgr.HideCurtain();
                MessageForm.ShowSystemMessage(Utils.ErrMsg(err), null, true, 0, "New Match");
            }
        );
        return h;
    }

    /// <summary>
    /// A side action that failed is dropped and the paused table plays on.
    /// </summary>
    public static Api.FailureHdlr resumeTableSilently = new Api.FailureHdlr(
        err => {
            Log.Debug("Side action failed: " + Utils.ErrMsg(err));
            SingletonViewBase<Table>.i.ex.Resume();
        }
    );
}
