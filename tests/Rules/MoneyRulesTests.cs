// Money figures: a match's prize, the prize calculator's bet from its slider, gold pack ids, and the
// number formats the screens and the table show.
using UnityEngine;
using Xunit;

namespace Rules;

public class MoneyRulesTests
{
    public MoneyRulesTests()
    {
        GameScene.Reset();
        // These settings are shared by every test in this class. Elimination type 4 has bets from
        // 100 to 1000, a casino cut of 0.2 and a first payout of 0.5. Duplicate type 5 is a
        // freeroll type, so its free entries pay the global freerollGold of 250.
        User.gs = new GlobalSettings {
            freerollGold = 250, priceTag100 = " (Starter)", priceTag1000 = " (Best Value)", priceTag10000 = " (Whale)",
            matchTypeElimination = new MatchType { id = 4, minBet = 100, maxBet = 1000, firstPayout = 0.5f, casinoPct = 0.2f, features = "Elimination" },
            matchTypeDuplicate = new MatchType { id = 5, freerollGold = 1, firstPayout = 0.5f },
            matchTypePractice1 = new MatchType { id = 11, firstPayout = 0.5f },
        };
    }

    [Theory]
    [InlineData(4, 1000, 400)]   // (1 - 0.2) * 1000 * 0.5
    [InlineData(5, 0, 250)]      // a free entry on a freeroll type pays the global freeroll gold
    [InlineData(11, 1000, 0)]    // only elimination and duplicate matches carry a prize
    [InlineData(99, 1000, 0)]    // an unknown id falls back to matchTypeBad
    public void NetPrizeByMatchType(int typeId, int price, int prize)
    {
        // An id with no match in the settings resolves to matchTypeBad, so it has to be set before
        // fromId is asked for id 99.
        User.gs.matchTypeBad = new MatchType { id = 0 };
        Assert.Equal(prize, MatchType.fromId(typeId).NetPrize(price));
    }

    static PrizeCalculator OpenCalculator(int balance, PrizeCalculatorSetup setup = null)
    {
        // LoadShell builds the screens that the form needs. The setup is static, so it must be set
        // before the form is made, because the calculator reads it when the form opens.
        GameScene.LoadShell();
        User.data.goldBalance = balance;
        PrizeCalculator.setup = setup;
        // The newMatchSelectPrice message names match type 4, so the slider's range comes from
        // that type's 100 to 1000 bets.
        MessageForm form = MessageForm.GetBuilder(MessageType.newMatchSelectPrice, "{\"matchTypeId\": 4}").MakeMessageForm();
        return ((MsgNewMatchForms)form).window.GetComponent<PrizeCalculator>();
    }

    [Theory]
    [InlineData(0f, 10000, 100, "")]                 // the bottom is the min bet
    [InlineData(0.5f, 10000, 210, "")]               // 0.125 * 901 + 100 = 213, rounded to two digits
    [InlineData(0.5f, 150, 300, "XP")]               // above the balance: up to a multiple of the min bet
    [InlineData(0.995f, 10000, 1000, "XP, and\nTrophy")]  // near the top snaps to the max
    public void SliderGivesTheBetItsPrizeAndBonuses(float slider, int balance, int bet, string bonuses)
    {
        PrizeCalculator pc = OpenCalculator(balance);
        // Only bonuses that are not store-based, and whose minPrice the bet reaches, are listed.
        // XP needs a 300 bet and Trophy needs 900. Two of them are joined with ", and" plus a line
        // break.
        User.data.bonusRecaps = new[] {
            new BonusRecap { summary = "XP", bonus = new BonusLike { minPrice = 300 } },
            new BonusRecap { summary = "Sale", bonus = new BonusLike { storeBased = true } },
            new BonusRecap { summary = "Trophy", bonus = new BonusLike { minPrice = 900 } } };
        pc.slider.value = slider;
        // The test sets the slider's value and then calls the handler itself, so the handler runs
        // exactly once with that value.
        pc.BetSliderChanged(slider);
        // The prize shown is bet * 0.8 * 0.5, which is bet * 2 / 5. For a bet of 1000 that is 400.
        Assert.Contains("Bet " + Utils.FormatPositiveNumber(bet) + " To Win  <size=150%>" + (bet * 2 / 5) + "<", pc.betText.text);
        Assert.Equal(bonuses == "" ? "Elimination</color>" : "Elimination.\n<color=white>" + bonuses + "</color>", pc.statusText.text);
    }

    [Fact]
    public void CalculatorOpensOnThePreferredBet()
    {
        // A balance of 1 is below the minimum bet. The preferred bet of 550 still sets where the
        // slider starts, and the recommended label goes on the line above the bet.
        PrizeCalculator pc = OpenCalculator(1, new PrizeCalculatorSetup { pcPreferredBet = 550, pcRecommendedLabel = "Try" });
        Assert.Equal("100 Min", pc.minLabel.text);
        Assert.Equal("Max 1,000", pc.maxLabel.text);
        Assert.Contains("You have 1 Gold Coin", pc.pendingText.text);
        // The slider works on a cube curve, so going back from a bet takes a cube root: (550 -
        // 100) / 900 = 0.5, and the cube root of 0.5 is about 0.794.
        Assert.Equal(0.794f, pc.slider.value, 3);               // cube root of (550 - 100) / 900
        Assert.Contains("Try\nBet 550 To Win  <size=150%>220<", pc.betText.text);
    }

    [Fact]
    public void UserWinCountsUpOverThePayoutTimeThenTheFountainStops()
    {
        GameScene.LoadConfig();   // userWinPayoutTime 1.2 s
        // Sound is turned off so the payout can run without any audio setup.
        User.userSettings.playSoundEffects = false;
        var mgr = new GameObject("Winner Payout").AddComponent<WinnerPayoutMgr>();
        mgr.goldFountain = new GameObject("Gold Fountain").AddComponent<ParticleSystem>();
        mgr.winCounter = new GameObject("Win Counter").AddComponent<CounterDisplay>();
        mgr.winCounter.counterText = mgr.winCounter.gameObject.AddComponent<TMPro.TextMeshProUGUI>();
        // The first step lets the manager start up, and that start-up hides the counter.
        EngineLoop.Step(0f);
        Assert.False(mgr.winCounter.gameObject.activeSelf);   // hidden until a win

        // The counter rises from +0 to the full win over userWinPayoutTime, 1.2 s. Halfway, at 0.6
        // s, it shows half of 1500, which is 750 in Roman numerals. Once the full 1500 is reached
        // after 2 more steps of 0.7 s, the fountain stops looping.
        mgr.DisplayUserWin(1500);
        Assert.Equal("+0", mgr.winCounter.counterText.text);
        EngineLoop.Step(0.6f);
        Assert.Equal("+DCCL", mgr.winCounter.counterText.text);
        Assert.True(mgr.goldFountain.loop);
        GameScene.Steps(2, 0.7f);
        Assert.Equal("+MD", mgr.winCounter.counterText.text);
        Assert.False(mgr.goldFountain.loop);
    }

    [Theory]
    [InlineData("com.ralvirex.holdemcombat.goldpack10000c", 10000, "com.ralvirex.holdemcombat.goldpack10000", "Buy Now (Whale)")]
    [InlineData("com.ralvirex.holdemcombat.goldpack1000b", 1000, "com.ralvirex.holdemcombat.goldpack1000", "Buy Now (Best Value)")]
    [InlineData("com.ralvirex.holdemcombat.goldpack500", 500, "com.ralvirex.holdemcombat.goldpack500", "Buy Now")]
    [InlineData("com.ralvirex.holdemcombat.goldpack100e", 100, "com.ralvirex.holdemcombat.goldpack100", "Buy Now (Starter)")]
    [InlineData("other.sku", 100, "other.sku", "Buy Now")]
    public void GoldPackIdGivesQuantityBaseIdAndTag(string id, int quantity, string baseId, string button)
    {
        // The digits after "goldpack" give the quantity, and a trailing letter is dropped to form
        // the base id. The quantity also picks the price tag: 100, 1000 and 10000 have tags, while
        // 500 has none. An id that is not a gold pack counts as 100 for quantity, but it keeps its
        // own id and gets no tag.
        Assert.Equal(quantity, MsgStore.quantityFromId(id));
        Assert.Equal(baseId, MsgStore.idNormalized(id));
        Assert.Equal(button, MsgStore.appendTag(id, "Buy Now"));
    }

    [Theory]
    [InlineData(0, "0", "0")]
    [InlineData(1490, "MCDXC", "+MCDXC")]
    [InlineData(3999, "MMMCMXCIX", "+MMMCMXCIX")]
    [InlineData(-4, "-IV", "-IV")]
    public void TableAmountsInRomanNumerals(int n, string plain, string signed)
    {
        // Zero shows as "0" with no sign. A negative value keeps its minus sign in both forms, and
        // only a positive value gains a "+" in the signed form.
        Assert.Equal(plain, Utils.Romanize(n));
        Assert.Equal(signed, Utils.RomanizeWithSign(n));
    }

    [Theory]
    [InlineData(12500, "12,500", "+12,500")]
    [InlineData(0, "0", "0")]
    [InlineData(-300, "0", "-300")]
    public void GoldAmountsGroupedWithSign(int n, string positive, string signed)
    {
        // FormatPositiveNumber turns any negative into "0", while FormatWithSign keeps the minus.
        // Both group thousands with commas.
        Assert.Equal(positive, Utils.FormatPositiveNumber(n));
        Assert.Equal(signed, Utils.FormatWithSign(n));
    }
}
