/// <summary>
/// Interstitial ids (Interstitial.Id()) that change how a page is built.
/// </summary>
public enum InterstitialType {
    FacebookPrompt = 2
}
