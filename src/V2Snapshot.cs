/// <summary>
/// A match as the lobby lists it (openMatches and pastMatches): each kind builds its own listing.
/// </summary>
public interface V2Snapshot {
	void BuildMatchListing<T>(MessageFormBuilderHC<T> fb, Element list) where T : MessageForm;
}
