/*
 * Drives the bet or raise sizing panel. The player picks an amount with a cube-curved slider,
 * preset pot-fraction or big-blind buttons, or all-in, then confirms or cancels. Limits and the
 * call amount are read from DecisionMgr.rqst in Start, and every setter keeps currBet within
 * [minBet, maxBet]. Button paths set currBet first and then move the slider to match; the slider
 * path computes currBet from the handle. Reactions tied to the request play through ex, at most
 * once each per request, using the request's shown flags.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BetAmountPanel : MonoBehaviour {
    public HCExecutor ex;
    public UnityEngine.UI.Button oneThirdPot, oneHalfPot, twoThirdsPot, threeQuartersPot, onePot, allInPot;
    public UnityEngine.UI.Button oneBB, twoBB, threeBB, fourBB, fiveBB, allInBB;
    public bool betMode, raiseMode;
    /// <summary>
    /// In raise mode currBet is the raise on top of callAmt, not the total; the label and DoConfirm
    /// both keep the two apart.
    /// </summary>
    protected int minBet;
    protected int maxBet;
    protected int currBet;
    protected int callAmt;
    protected UnityEngine.UI.Slider slider;
    public TextMeshProUGUI amountText;

    protected void Start() {
        // Only the preset button group that matches the request's sizing style is kept; the other
        // group is destroyed.
        if (DecisionMgr.rqst.useBB) {
            Destroy(transform.FindChild("Pot Bet Buttons").gameObject);
        }
        else {
            Destroy(transform.FindChild("Big Blind Bet Buttons").gameObject);
        }
        minBet = DecisionMgr.rqst.minVoluntary;
        maxBet = DecisionMgr.rqst.maxVoluntary;
        if (raiseMode) {
            callAmt = DecisionMgr.rqst.need.amt;
        }
        slider = GetComponentInChildren<UnityEngine.UI.Slider>();
        // currBet must be set before the text and slider are synced to it, and ex is cleared
        // before the begin-bet reaction can queue onto it.
        currBet = minBet;
        ShowCurrentBetText();
        ex.Clear();
        ForceSlider();
        ReactToBeginBet();
        EventSystem.current.SetSelectedGameObject(null);
    }

    protected virtual void SetCurrentBetFromBB(float numBB) {
        HCSound.Make("BetSmall", Table.i.soundTrash, 0f, false).Play();
        // Example: a big blind of 20 and numBB 2.5 give 50, which is then clamped to [minBet,
        // maxBet].
        currBet = Mathf.Min(Mathf.Max(Mathf.RoundToInt(Table.i.bigBlind * numBB), minBet), maxBet);
    }

    protected void SetCurrentBetFromPot(float factor) {
        if (raiseMode) {
            // A raise is sized against the pot plus the amount being called: pot 100, call 20 and
            // factor 0.5 give 60 before clamping.
            int total = Table.i.potImage.amt + callAmt;
            currBet = Mathf.Min(Mathf.Max(Mathf.RoundToInt(total * factor), minBet), maxBet);
        } else {
            HCSound.Make("BetSmall", Table.i.soundTrash, 0f, false).Play();
            currBet = Mathf.Min(Mathf.Max(Mathf.RoundToInt(Table.i.potImage.amt * factor), minBet), maxBet);
        }
    }

    protected void ShowCurrentBetText() {
        if (raiseMode) {
            amountText.text = "Call " + Utils.Romanize(callAmt) + " and Raise " + Utils.Romanize(currBet);
        } else {
            amountText.text = "Bet " + Utils.Romanize(currBet);
        }
    }

    public void SliderChanged(float value) {
        SetCurrBetFromSlider();
        ShowCurrentBetText();
        ReactToSetAmount();
    }

    protected void SetCurrBetFromSlider() {
        HCSound.Make("BetSmall", Table.i.soundTrash, 0f, false).Play();
        float difference = maxBet - minBet + 1;
        // The cube gives finer control at the low end. With min 10 and max 89 the range is 80, so
        // a full slider gives 90, and the Min pulls that back to 89.
        currBet = Mathf.Min(Mathf.RoundToInt((ProgressCubed()) * difference + minBet), maxBet);
    }

    protected float ProgressCubed() {
        return slider.value * slider.value * slider.value;
    }

    /// <summary>
    /// Inverse of the cube mapping so the handle matches currBet; with min 10, max 89, curr 20 the
    /// value is 0.5.
    /// </summary>
    protected void ForceSlider() {
        float min = minBet;
        float max = maxBet;
        float curr = currBet;
        float difference = max - min;

        if (difference > 0) {
            float percent = (curr - min) / (max - min + 1);
            float root = Mathf.Pow(percent, 1.0f / 3.0f);
            slider.value = root;
        } else {
            // When there is no range to cover, the handle sits at the full end.
            slider.value = 1.0f;
        }
    }

    protected void ReactToBeginBet() {
        if (!DecisionMgr.rqst.bbReactionShown) {
            if (DecisionMgr.rqst.bbReaction != null) {
                LoadAnimations(DecisionMgr.rqst.bbReaction);
            }
            // The flag is set even when there is no reaction, so this check does its work only
            // once per request.
            DecisionMgr.rqst.bbReactionShown = true;
        }
    }

    protected void ReactToSetAmount() {
        // Fires the first time the chosen amount reaches the reaction's mb threshold, then never
        // again for this request.
        if (!DecisionMgr.rqst.saReactionShown && DecisionMgr.rqst.saReaction != null && currBet >= DecisionMgr.rqst.saReaction.mb) {
            LoadAnimations(DecisionMgr.rqst.saReaction);
            DecisionMgr.rqst.saReactionShown = true;
        }
    }

    protected void LoadAnimations(Reaction r) {
        HCRunSerial superTeam = new HCRunSerial("Reactions Serial Tree");
        // Each inner array plays in order, with the emote before the animation when the emote has
        // a name, and the arrays play one after another.
        foreach (ReactionAnimation[] cast in r.ras) {
            HCRunSerial innerTeam = new HCRunSerial("Reactions Inner Tree");
            foreach (ReactionAnimation ra in cast) {
                if (ra.e != null && ra.e.n != string.Empty) {
                    innerTeam.FollowedBy(new GeEmote(ra.st, ra.e).GetRunnable());
                }
                innerTeam.FollowedBy(new GePlayerAnimate(ra.st, ra.pb, ra.cr, ra.say, ra.pa, ra.e, null, true).GetRunnable());
            }
            superTeam.FollowedBy(innerTeam);
        }
        ex.Add(superTeam);
        ex.Run();
    }

    public void AllInBet() {
        currBet = maxBet;
        ForceSlider();
        ReactToSetAmount();
    }

    public void BigBlindBet(float num) {
        SetCurrentBetFromBB(num);
        ForceSlider();
        ReactToSetAmount();
    }

    public void PotBet(float factor) {
        SetCurrentBetFromPot(factor);
        ForceSlider();
        ReactToSetAmount();
    }

    public void DoCancel() {
        DecisionMgr.Restore();
    }

    public void DoConfirm() {
        if (raiseMode) {
            // A raise passes the call and the raise as separate amounts.
            DecisionMgr.DoRaise(callAmt, currBet);
        }  else {
            DecisionMgr.DoBet(currBet);
        }
    }
}
