using UnityEngine;

public class MsgStoreForm : MessageForm
{
	public MsgStore bldr { get; set; }		// If this form was reached via the new match path, this will be set.
    public bool needCurtain { get; set; }   // Because Curtain.Up/Down() needs Update() ...

    /// <summary>
    /// While needCurtain is set, ShowCurtain runs again every frame; only DoCancel clears it.
    /// </summary>
    protected override void Update()
    {
        base.Update();

        // If we need the curtain and Update() has fired to get it ...
        if (needCurtain) {
            // ... close the curtain.
            SceneMgr.ShowCurtain();
        }
    }

    public override void DoCancel()
    {
        needCurtain = false;
        SceneMgr.HideCurtain();
        base.DoCancel();
    }

    public override void DoOkay()
    {
        // Only a form reached from the new-match path starts a match on OK. Otherwise OK cancels,
        // which also clears needCurtain and lowers the curtain.
        if (bldr != null && !bldr.standalone) {
            SceneMgr.ShowCurtain();
            THS.i.StartCoroutine(
                Api.NewMatch(
                    bldr.matchTypeId,
                    bldr.price,
                    bldr.seriesId,
                    bldr.casinoFee,
                    bldr.casinoPct,
                    Success.showInterstitial,
                    Failure.msgAndRetryLobby
                )
            );
        } else {
            DoCancel();
        }
    }
}
