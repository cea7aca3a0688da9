/// <summary>
/// A special event's bonus. A store-based one multiplies the gold bought in the store by
/// storeFactor; the others apply to matches bought at minPrice or more.
/// </summary>
public class BonusLike {
	public string shortDesc;
	public string recapBody;
	public string footnote;
	public bool storeBased;
	public float storeFactor = 1f;
	public int minPrice;

	public BonusLike() {
	}

	/// <summary>
	/// 1 for a bonus that is not store based, so factors of several bonuses can be multiplied.
	/// </summary>
	public float TotalStoreFactor() {
		return storeBased ? storeFactor : 1f;
	}
}
