using UnityEngine;

public class MsgMenuForm : MessageForm
{
    public GameObject connectButton { get; set; }    // The parent object containing our connect button.

    public override void BecomeVisible(int depth)
    {
        // The button is only ever hidden here; nothing in this form shows it again.
        if (User.data.fbId != null && User.data.fbId != string.Empty && connectButton != null) {	// If we're connected ...
            connectButton.SetActive(false);	// ... hide the setup button.
        }
        base.BecomeVisible(depth);
    }
}
