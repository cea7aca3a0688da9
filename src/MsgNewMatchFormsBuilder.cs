/// <summary>
/// Holds the shared match choices of the new match forms: match type id, price and series id. It
/// derives values from them on each read: the match type by id lookup, net prize from that type,
/// total cost as price plus casino fee, and a fee label such as "1 Gold Coin" or "3 Gold Coins".
/// The JSON helpers write all three fields as quoted strings, for example initialJson gives
/// matchTypeId "0" and price "0".
/// </summary>
public abstract class MsgNewMatchFormsBuilder : MessageFormBuilderHC<MsgNewMatchForms>
{
	protected MsgNewMatchFormsBuilder() { }

	public int matchTypeId;
	public int price;
	public string seriesId;

	public MatchType matchType
	{
		get
		{
			return MatchType.fromId(matchTypeId);
		}
	}

	public int netPrize
	{
		get
		{
			return matchType.NetPrize(price);
		}
	}

	public int totalCost
	{
		get
		{
			return price + matchType.casinoFee;
		}
	}

	public string casinoFeeTerm
	{
		get
		{
			return matchType.casinoFee == 1 ? "1 Gold Coin" :
				matchType.casinoFee.ToString() + " Gold Coins";
		}
	}

	public void SetMatchTypeId(int id)
	{
		this.matchTypeId = id;
	}

	public void SetPrice(int p)
	{
		this.price = p;
	}

	public void SetSeriesId(string id)
	{
		this.seriesId = id;
	}

	public static string initialJson()
	{
		return string.Format(@"{{""matchTypeId"": ""{0}"", ""price"": ""{1}"", ""seriesId"": ""{2}"" }}", 0, 0, string.Empty);
	}

	public static string acceptSeriesJson(int price, string seriesId, int matchTypeId)
	{
		return string.Format(@"{{""matchTypeId"": ""{0}"", ""price"": ""{1}"", ""seriesId"": ""{2}"" }}", matchTypeId, price, seriesId);
	}

	public string toNextFormJson()
	{
		return string.Format(@"{{ ""matchTypeId"": ""{0}"", ""price"": ""{1}"", ""seriesId"": ""{2}"" }}", matchTypeId, price, seriesId);
	}
}
