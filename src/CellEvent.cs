/// <summary>
/// Turns a coded event record into a typed body: the short code i selects which body class the
/// payload string b is deserialized into, and each body later builds its game events against a
/// table.
/// </summary>
public class CellEvent {

	public CellEvent() {
	}

	public string i { get; set; }
	public string b { get; set; }

	public CellEventBody getEventBody() {
		CellEventBody res = null;
		switch (i) {
			case "rb" :	 res = Utils.deserialize<EvRebuys>(b); break;
			case "mb" :      
				res = Utils.deserialize<EvMakeBet>(b); 
			break;
			case "gb" :		 res = Utils.deserialize<EvGetDecision>(b);	break;
			case "crs" :	 res = Utils.deserialize<EvCycleResultSetup>(b);	break;
			case "cr" :		 res = Utils.deserialize<EvCycleResult>(b);	break;
			case "dc" :      res = Utils.deserialize<EvDealCards>(b); break;
			case "an" :      res = Utils.deserialize<EvAnimate>(b); break;
			case "ra" :      res = Utils.deserialize<EvResetAnimations>(b); break;
			case "em" :      res = Utils.deserialize<EvEmote>(b); break;
			case "nl" :      res = Utils.deserialize<EvNull>(b); break;
			// Unknown codes, including a null i, yield null, so callers must handle a missing
			// body.
			default : res = null; break;
		}
		return res;
	}
}

public abstract class CellEventBody {
	public abstract GameEvent[] ConstructGameEvents(Table t);
}
