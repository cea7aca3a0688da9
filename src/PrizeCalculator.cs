/*
 * Lets the player pick a bet between the match type's minimum and maximum with a slider on a cubic
 * scale, so small bets get most of the slider's travel. Init loads the preferred bet and label
 * from the static setup or the defaults, moves the slider to match that bet, and then shows the
 * bet, prize and bonus text. Moving the slider turns its position back into a bet and refreshes
 * the same text. The continue button passes the chosen bet to the form's builder and moves on.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;

public class PrizeCalculator : MonoBehaviour
{
	/// <summary>
	/// When this is null, Init uses PrizeCalculatorSetup.GetDefault().
	/// </summary>
	public static PrizeCalculatorSetup setup = null;
	
	public MsgNewMatchForms form = null;
    public Window window = null;

	public Slider slider = null;
	public Image rookieIcon = null;
	public Image apprenticeIcon = null;
	public Image veteranIcon = null;
	public Image proIcon = null;
	public Image allStarIcon = null;
	public Image hallOfFamerIcon = null;
	public Image legendIcon = null;
	public TextMeshProUGUI minLabel = null;
    public TextMeshProUGUI maxLabel = null;
    public TextMeshProUGUI pendingText = null;
    public TextMeshProUGUI betText = null;
    public TextMeshProUGUI statusText = null;
	public TextMeshProUGUI rookieLabel = null;
    public GameObject rookieFrame = null;
	public TextMeshProUGUI apprenticeLabel = null;
    public GameObject apprenticeFrame = null;
	public TextMeshProUGUI veteranLabel = null;
    public GameObject veteranFrame = null;
	public TextMeshProUGUI proLabel = null;
    public GameObject proFrame = null;
	public TextMeshProUGUI allStarLabel = null;
    public GameObject allStarFrame = null;
	public TextMeshProUGUI hallOfFamerLabel = null;
    public GameObject hallOfFamerFrame = null;
	public TextMeshProUGUI legendLabel = null;
    public GameObject legendFrame = null;
	public Button continueButton = null;

	protected int betSize = 0;
    protected int realMinBet = 0;
    protected int realMaxBet = 0;

    public void Init()
    {
		var netBalance = User.data.goldBalanceNonNeg;
		var setup_ = setup == null ? PrizeCalculatorSetup.GetDefault() : setup;

		realMinBet = form.bldr.matchType.minBet;
		realMaxBet = form.bldr.matchType.maxBet;
		betSize = setup_.pcPreferredBet;
		var recommendedLabel = setup_.pcRecommendedLabel;

		minLabel.text = Utils.FormatPositiveNumber(realMinBet) + " Min";
		maxLabel.text = "Max " + Utils.FormatPositiveNumber(realMaxBet);
		var coinsLabel = netBalance == 1 ? "1 Gold Coin" : Utils.FormatPositiveNumber(netBalance) + " Gold Coins";
		var pendingString = "You have " + coinsLabel;
		pendingText.text = "<size=85%>" + pendingString;
		// Setting slider.value can raise onValueChanged, which would replace the preferred bet
		// with one rounded from the slider. betSize is therefore saved before ForceSlider and
		// restored after it.
		var oldBet = betSize;
		ForceSlider();
		betSize = oldBet;
		ReflectCurrBet(recommendedLabel);

		// Listeners are cleared first so that repeated Init calls don't stack click handlers.
		continueButton.onClick.RemoveAllListeners();
		continueButton.onClick.AddListener(() => {
			form.bldr.SetPrice(betSize);
			// For match type ids 11–16 and 21–26, FinishSelectPrice overwrites this price with a
			// fixed minimum bet.
			form.FinishSelectPrice();
        });
    }

    public void BetSliderChanged(float state)
    {
        SetCurrBetFromSlider();
        ReflectCurrBet();
    }
	
	protected void ReflectCurrBet(string prefix = "") {
		var prize = form.bldr.matchType.NetPrize(betSize);
        SetBetText(betSize, prize, prefix);
        SetStatusText();
	}

   protected void SetCurrBetFromSlider() {
		// Example: with min 100, max 1000 and the slider at 0.5, the cube is 0.125 and the range
		// is 901, so 0.125*901+100 = 212.6, which rounds to 213.
		var range = (float)(realMaxBet - realMinBet + 1);
		betSize = Mathf.Min(Mathf.RoundToInt((ProgressCubed() * range) + realMinBet), realMaxBet);

		// A bet above the balance is rounded up to a multiple of the minimum bet (a step of 1 if
		// the minimum is zero) and capped at the max. For example, 213 with a step of 100 becomes
		// 300.
		if (betSize > User.data.goldBalanceNonNeg)
		{
			var step = realMinBet == 0 ? 1 : realMinBet;
			betSize = Mathf.Min(realMaxBet, ((betSize / step) + ((betSize % step) > 0 ? 1 : 0)) * step);
		}
	
		betSize = Utils.RoundPrice(betSize);

		// Slider values above about 0.993, whose cube exceeds 0.98, snap to the exact maximum.
		if (ProgressCubed() > 0.98f) {
			betSize = realMaxBet;
		}
	}

	protected float ProgressCubed() {
		return slider.value * slider.value * slider.value;
	}

	// i.e., from the model to the display.
    protected void ForceSlider()
    {
		float min = realMinBet;
		float max = realMaxBet;
		float current = betSize;
		float range = max - min;

        // If the match has a valid range ...
        if (range > 0) {
			// This is the inverse of SetCurrBetFromSlider: the bet's fraction of the range is
			// cube-rooted. For example, 212 in 100–1000 gives 0.124, whose cube root is about
			// 0.50.
			var linear = (current - min) / (max - min);
            var cubed = Mathf.Pow(linear, 0.33333333f);
            slider.value = cubed;
		} else {
            // When min equals max, the slider is placed at its end.
            slider.value = 1;
        }
    }

    protected void SetBetText(int bet, int prize, string prefix = "")
    {
        // We'll make some text ...
        betText.text = "<color=white>" + prefix + "\n" +
            "Bet " + Utils.FormatPositiveNumber(bet) + " To Win  <size=150%>" + Utils.FormatPositiveNumber(prize) + "</size>" + "  Gold Coins";
    }

    protected void SetStatusText()
    {
        var bonuses = User.data.ApplicableBonuses(betSize);
        // With bonuses, the match features end with a period and the bonus summaries follow in
        // white, joined by ", and" and a line break. Without bonuses, only the features are shown.
        var features = bonuses.Count > 0 ? form.bldr.matchType.features + ".\n" + "<color=white>" : string.Empty;
        for (int i = 0; i < bonuses.Count; i++) {
            var bonus = bonuses[i];
            features += i > 0 ? ", and\n" : string.Empty;
            features += bonus.summary;
        }
        var statusString = (features == string.Empty ? form.bldr.matchType.features : features) + "</color>";
        statusText.text = statusString;
    }
}
