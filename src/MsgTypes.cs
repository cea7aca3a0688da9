/// <summary>
/// The message ids that the new-match forms pass on to each other; the same ids as MessageType.
/// </summary>
public enum MsgTypes {
	newMatchSelectPrice = (int)MessageType.newMatchSelectPrice,
	newAgentSelect = (int)MessageType.newAgentSelect,
	BuyGold = (int)MessageType.store,
}
