/// <summary>
/// Describes one achievement level by group name and number, with minimum gold and default bet
/// fields, and derives display strings and an icon key from the group name.
/// </summary>
public class AchLevel {
	public string groupName;
	public int level;
	public int minGold;
	public int defaultBet;

	public AchLevel() {
	}

	public string FullName(string sep = " ") {
		return groupName + sep + "Level " + level;
	}

	public string ShortName(string sep = " ") {
		return groupName + sep + level;
	}

	/// <summary>
	/// Any group name not matched, including null, falls back to the rookie icon.
	/// </summary>
	public string iconName { get {
		if (groupName == "Rookie") {
			return "rookieIcon";
		} else if (groupName == "Apprentice") {
			return "apprenticeIcon";
		} else if (groupName == "Veteran") {
			return "veteranIcon";
		} else if (groupName == "Pro") {
			return "proIcon";
		} else if (groupName == "All-Star") {
			return "allStarIcon";
		} else if (groupName == "Hall-of-Famer") {
			return "hallOfFamerIcon";
		} else if (groupName == "Legend") {
			return "legendIcon";
		} else return "rookieIcon";
	}}
}
