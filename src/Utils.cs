using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using JsonFx.Json;

/// <summary>
/// Helpers used everywhere: the clock, reading replies, the number and time formats of the texts,
/// sprites in texts, and the shell's handling of a failed call.
/// </summary>
public static class Utils {
	private static readonly int[] romanValues = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
	private static readonly string[] romanDigits = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
	private static readonly Regex spriteTag = new Regex(@"\[([A-Za-z0-9_\-]+)\]");

	/// <summary>
	/// Milliseconds since 1970 (UTC), the clock of the server's times.
	/// </summary>
	public static long NowMillis() {
		return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
	}

	public static T deserialize<T>(string js) {
		// The "__type" hints pick the subclasses inside a timeline, e.g. an offer in an animation.
		JsonReaderSettings settings = new JsonReaderSettings();
		settings.TypeHintName = "__type";
		return new JsonReader(js, settings).Deserialize<T>();
	}

	/// <summary>
	/// Chip amounts at the table in Roman numerals, e.g. 1490 gives "MCDXC"; 0 gives "0" and a
	/// negative amount a leading "-". Thousands repeat the M.
	/// </summary>
	public static string Romanize(int n) {
		if (n == 0) return "0";
		StringBuilder sb = new StringBuilder();
		long rest = n;
		if (rest < 0) { sb.Append('-'); rest = -rest; }
		for (int i = 0; i < romanValues.Length; i++) {
			while (rest >= romanValues[i]) {
				sb.Append(romanDigits[i]);
				rest -= romanValues[i];
			}
		}
		return sb.ToString();
	}

	/// <summary>
	/// "+" before a gain, "-" before a loss, nothing before 0.
	/// </summary>
	public static string RomanizeWithSign(int n) {
		return (n > 0 ? "+" : string.Empty) + Romanize(n);
	}

	/// <summary>
	/// Grouped by thousands, e.g. 12500 gives "12,500"; a negative number shows as 0.
	/// </summary>
	public static string FormatPositiveNumber(int n) {
		return Math.Max(0, n).ToString("#,0", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// e.g. "+1,250", "-300", "0".
	/// </summary>
	public static string FormatWithSign(int n) {
		return (n > 0 ? "+" : string.Empty) + n.ToString("#,0", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A time given in milliseconds since 1970, in local time: with the date ("Mon, Jan 5 at 3:45
	/// PM"), or only the time of day ("3:45 PM").
	/// </summary>
	public static string FormatTime(long millis, bool withDate = true) {
		DateTime t = DateTimeOffset.FromUnixTimeMilliseconds(millis).LocalDateTime;
		string time = t.ToString("h:mm tt", CultureInfo.InvariantCulture);
		return withDate ? t.ToString("ddd, MMM d", CultureInfo.InvariantCulture) + " at " + time : time;
	}

	/// <summary>
	/// A bet as a round price: two significant digits from 100 up (e.g. 213 gives 210, 1480 gives
	/// 1500); smaller prices stay as they are.
	/// </summary>
	public static int RoundPrice(int price) {
		if (price < 100) return price;
		int unit = 1;
		while (price / unit >= 100) unit *= 10;
		return (int)Math.Round((double)price / unit, MidpointRounding.AwayFromZero) * unit;
	}

	/// <summary>
	/// Replaces each "[tag]" that TextSpriteMgr knows with its sprite, sized in percent of the text;
	/// an unknown tag stays as written.
	/// </summary>
	public static string InsertSprites(string msg, int spriteSize) {
		TextSpriteMgr mgr = SingletonSerialize<TextSpriteMgr>.i;
		if (msg == null || mgr == null || msg.IndexOf('[') < 0) return msg;
		return spriteTag.Replace(msg, m => {
			TextSprite ts = mgr.Find(m.Groups[1].Value);
			return ts == null ? m.Value : "<size=" + spriteSize + "%><sprite=" + ts.id + "></size>";
		});
	}

	/// <summary>
	/// An exception with its inner exceptions on one line: type, message and where it was thrown.
	/// </summary>
	public static string FlattenException(Exception ex) {
		StringBuilder sb = new StringBuilder();
		for (Exception e = ex; e != null; e = e.InnerException) {
			if (sb.Length > 0) sb.Append(" <- ");
			sb.Append(e.GetType().Name).Append(": ").Append(e.Message);
			if (e.StackTrace != null) sb.Append(' ').Append(Regex.Replace(e.StackTrace.Trim(), @"\s*\n\s*", " | "));
		}
		return sb.ToString();
	}

	/// <summary>
	/// The shell's answer to a failed call that the caller does not handle itself: the curtain comes
	/// down, the error's message is shown, and once it is okayed the lobby is asked for again.
	/// </summary>
	public static void MainShellErrHandler(ErrResult err) {
		SceneMgr.HideCurtain();
		MessageForm.ShowSystemMessage(ErrMsg(err), () => { Singleton<Dispatcher>.i.Lobby(true); });
	}

	/// <summary>
	/// The message of a failure, or the network error's when it has none.
	/// </summary>
	public static string ErrMsg(ErrResult err) {
		if (err == null || err.resultBody == null || err.resultBody.Length == 0 || err.resultBody[0] == null)
			return Api.networkErr.resultBody[0].errMsg;
		return err.resultBody[0].errMsg;
	}
}
