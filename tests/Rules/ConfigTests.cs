// Config's settings: how a key finds its value, what a missing one gives, and the play speed scale.
using UnityEngine;
using Xunit;

namespace Rules;

public class ConfigTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so resetting the scene here gives each test a
    /// fresh config and no Config objects left over from an earlier test.
    /// </summary>
    public ConfigTests() { GameScene.Reset(); }

    static Config.ConfigValue Value(string name, DataProvider.Provider provider)
    {
        return new Config.ConfigValue { name = name, provider = provider };
    }

    /// <summary>
    /// Each call makes another Config object in the scene, so a test can check how lookups behave
    /// when more than one asset holds the same key.
    /// </summary>
    static void Asset(params Config.ConfigValue[] values)
    {
        new GameObject("Config").AddComponent<Config>().values = values;
    }

    [Fact]
    public void KeysMatchTrimmedAndLowerCasedAndTheFirstEntryWins()
    {
        // The null entry between the two DeckPos values shows that empty slots are skipped. "
        // DeckPos " still matches because keys are trimmed and lower-cased before they are
        // compared.
        Asset(Value(" DeckPos ", new DataProvider.ProvideVector2 { value = new Vector2(1, 2) }), null,
              Value("deckpos", new DataProvider.ProvideVector2 { value = new Vector2(9, 9) }));
        // This second asset repeats DeckPos as (7, 7), but the first asset's first match, (1, 2),
        // is the one read. The staging flag, set true here, makes the staging address and the
        // "Staging" environment win.
        Asset(Value("RUNCLIENTFROMSTAGING", new DataProvider.ProvideBool { value = true }),
              Value("stagingSslServerAddress", new DataProvider.ProvideString { value = "http://staging" }),
              Value("DeckPos", new DataProvider.ProvideVector2 { value = new Vector2(7, 7) }));
        Assert.Equal(new Vector2(1, 2), Config.deckPos);
        Assert.Equal("http://staging", Config.serverAddress);
        Assert.Equal("Staging", Config.environment);
    }

    [Fact]
    public void MissingKeysGiveDefaultsAndProductionServer()
    {
        // With no staging flag, the server address comes from the production key, and every key
        // left unset falls back to its type's default.
        Asset(Value("productionSslServerAddress", new DataProvider.ProvideString { value = "http://prod" }));
        Assert.Equal(Vector2.zero, Config.discardPos);
        Assert.Equal(0, Config.revealCurtainSeconds);
        Assert.Null(Config.rev);
        Assert.Equal("http://prod", Config.serverAddress);
        Assert.Equal("Production", Config.environment);
    }

    [Theory]
    [InlineData(0f, 0.5f)]
    [InlineData(0.5f, 2f)]
    [InlineData(1f, 8f)]
    public void AdjustedSpeedMapsThePercentOntoTheLogRange(float adjPct, float expected)
    {
        // Config.adjustedSpeed blends the min and max factors on a log scale: factor = 0.25 *
        // 16^pct. At pct 0.5 that is 0.25 * 4 = 1, so a base speed of 2 stays 2. At pct 0 it
        // becomes 0.5, and at pct 1 it becomes 8.
        GameScene.LoadConfig();   // speedRangeMinFactor 0.25, speedRangeMaxFactor 4
        Assert.Equal(expected, Config.adjustedSpeed(2f, adjPct), 3);
    }

    [Fact]
    public void ConfigFileGivesTypedValuesAndDurations()
    {
        // Passing an address makes it override the server address in the config file. The rest
        // comes from the file itself: chairAngles step down by 60 degrees around six seats, and a
        // duration entry turns into an object whose TimeNeeded gives seconds.
        GameScene.LoadConfig("http://127.0.0.1:1234");
        Assert.Equal("http://127.0.0.1:1234", Config.serverAddress);
        Assert.Equal(new[] { 270f, 210f, 150f, 90f, 30f, 330f }, Config.chairAngles);
        Assert.Equal(new Vector2(0, 440), Config.deckPos);
        Assert.Equal(30, Config.revealCurtainSeconds);
        Assert.Equal(0.25f, Config.cardDealDur.TimeNeeded(), 3);
    }
}
