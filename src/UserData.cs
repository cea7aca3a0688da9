using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A user as the server describes them: the signed-in user (User.data) or another player in a
/// match's finishes.
/// </summary>
public class UserData {
	public string userId;
	/// <summary>
	/// Goes with userId on every call (User.GetTokenUrl); sent only for the signed-in user.
	/// </summary>
	public string token;
	public string fbId;
	public string firstName;
	public string lastName;
	public Team team;
	public int goldBalance;
	/// <summary>
	/// The store's price group: -1 (or 1) the first, 2 to 5 the others, whose product ids end in
	/// "b" to "e".
	/// </summary>
	public int priceCohort = -1;
	public BonusRecap[] bonusRecaps = new BonusRecap[0];
	/// <summary>
	/// The player id of the user's latest match, which the launcher resumes after signing in; empty
	/// when there is none.
	/// </summary>
	public string lastPlayerId;

	public UserData() {
	}

	public int goldBalanceNonNeg { get { return Mathf.Max(0, goldBalance); }}

	public string priceCohortString { get {
		return priceCohort >= 2 && priceCohort <= 5 ? ((char)('a' + priceCohort - 1)).ToString() : string.Empty;
	}}

	/// <summary>
	/// An empty last name gives just the first name.
	/// </summary>
	public string firstAndInit { get {
		return lastName != null && lastName.Length > 0 ? firstName + " " + lastName.Substring(0,1) : firstName;
	}}

	/// <summary>
	/// The bonuses that a match bought at this price earns; store bonuses never do.
	/// </summary>
	public List<BonusRecap> ApplicableBonuses(int price) {
		List<BonusRecap> res = new List<BonusRecap>();
		if (bonusRecaps == null) return res;
		foreach (BonusRecap br in bonusRecaps) {
			if (br.bonus != null && !br.bonus.storeBased && price >= br.bonus.minPrice) res.Add(br);
		}
		return res;
	}

	/// <summary>
	/// All store bonuses together, e.g. 1.5 for 50% extra gold; 1 when there is none.
	/// </summary>
	public float TotalStoreFactor() {
		float res = 1f;
		if (bonusRecaps == null) return res;
		foreach (BonusRecap br in bonusRecaps) {
			if (br.bonus != null) res *= br.bonus.TotalStoreFactor();
		}
		return res;
	}
}
