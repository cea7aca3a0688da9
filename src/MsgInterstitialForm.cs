/// <summary>
/// The form of an interstitial page; MsgInterstitial gives it all its buttons.
/// </summary>
public class MsgInterstitialForm : MessageForm {
}
