/// <summary>
/// Records the user's betting choice and amounts, stamped with the current cycle's player id, and
/// turns it into one event for the user's player on the shared table.
/// </summary>
public class Decision {
	public Decision(string choice, int baseAmt, int addlAmt) {
		// Reads the table singleton, so a cycle must already be loaded before a decision is built.
		this.playerId = SingletonViewBase<Table>.i.latestCycle.playerId;
		this.choice = choice;
		this.baseAmt = baseAmt;
		this.addlAmt = addlAmt;
	}
	public string playerId { get; set; }
	public string choice { get; set; }
	public int baseAmt { get; set; }
	public int addlAmt { get; set; }
	public int amtBet() { return baseAmt + addlAmt; }

	public bool isCheck() { return choice == "check"; }
	public bool isBet() { return choice == "bet"; }
	public bool isRaise() { return choice == "raise"; }
	public bool isCall() { return choice == "call"; }
	public bool isFold() { return choice == "fold"; }

	public GameEvent[] ConstructGameEvents() {

		GameEvent evt = null;
		Table t = SingletonViewBase<Table>.i;
		Player up = t.userPlayer;		
		switch (choice) {
			case "check" :
				evt = new GePlayerCheck(up, Utils.Romanize(0) + " (Check)", "Check");
				break;
			case "bet" :
				evt = new GePlayerBet(up, baseAmt, Utils.Romanize(baseAmt) + " (Bet)", "BetMedium");
				break;
			case "raise" :
				// A raise labels the total and the extra part, so base 50 plus additional 100
				// passes 150 and 100 to Utils.Romanize.
				evt = new GePlayerRaise(up, baseAmt, addlAmt, Utils.Romanize(baseAmt+addlAmt) + " (Raise " + Utils.Romanize(addlAmt) + ")", "BetLarge");
				break;	
			case "call" :
				evt = new GePlayerCall(up, baseAmt, Utils.Romanize(baseAmt) + " (Call)", "BetSmall");
				break;
			case "fold" :
				evt = new GePlayerFold(up, Utils.Romanize(0) + " (Fold)", "Discard");
				break;
			// An unknown choice leaves evt null, so the returned one-item array holds null.
			default : break;
		}
		return new GameEvent[] { evt };
	}
}

public class Difficulty {
	public int id;
	public string d;
	public string article;

	public Difficulty() {

	}

	public string description { get { return d; }}
	public string withArticle { get { return article + " " + description; }}
}
