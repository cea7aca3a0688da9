using UnityEngine;

/// <summary>
/// Fixed values of the game: colours (Color values, and the hex or color tags that go into rich
/// text), the UIDefaults names of the panel images, the shortest durations, the table size and the
/// store's product ids (the price cohort's letter is appended to each).
/// </summary>
public static class Constants {
	// table colours
	public static readonly Color activeColor = Color.white;
	public static readonly Color waitingColor = new Color(0.5f, 0.5f, 0.5f, 1f);
	public static readonly Color transparentColor = new Color(1f, 1f, 1f, 0f);
	public static readonly Color whiteNoAlpha = new Color(1f, 1f, 1f, 0f);

	// colours of the action texts beside the players ("<color=" + x + ">")
	public const string betColorStr = "#FFD24A";
	public const string callColorStr = "#8FD3FF";
	public const string checkColorStr = "#C8F0C8";
	public const string foldColorStr = "#B0B0B0";
	public const string postColorStr = "#E0E0E0";
	public const string raiseColorStr = "#FF8C42";

	// whole color tags, closed by the caller with "</color>"
	public const string resultsColorStr = "<color=#FFFFFF>";
	public const string winningColorStr = "<color=#FFD700>";
	public const string mostPopularColor = "<color=#FFD700>";
	public const string mostPopularSizeStr = "<size=120%>Most Popular</size>";

	public const string redHex = "#FF4C4C";
	public const string greenHex = "#4CFF4C";

	// UIDefaults names of the panel images
	public const string actionButtonPanelImage = "actionButtonPanelImage";
	public const string formRowImage = "formRowImage";
	public const string mainMenuRowImage = "mainMenuRowImage";
	public const string panelPhotoScrollableImage = "panelPhotoScrollableImage";
	public const string photoBlockDataBlockImage = "photoBlockDataBlockImage";
	public const string photoBlockImage = "photoBlockImage";
	public const string photoBlockTextBlockImage = "photoBlockTextBlockImage";
	public const string photoListImage = "photoListImage";
	public const string scrollableBodyImage = "scrollableBodyImage";
	public const string scrollViewListImage = "scrollViewListImage";
	public const string scrollViewPhotosImage = "scrollViewPhotosImage";
	public const string teamBlockDataBlockImage = "teamBlockDataBlockImage";
	public const string teamBlockTextBlockImage = "teamBlockTextBlockImage";
	public const string titlePanelImage = "titlePanelImage";

	/// <summary>
	/// One frame at 30 frames a second, whatever the play speed.
	/// </summary>
	public static readonly HCDuration minimalDuration = new HCDuration(1f / 30f);
	public static readonly HCDuration noDuration = new HCDuration(0f);

	/// <summary>
	/// Seats at the table.
	/// </summary>
	public const int playerCount = 6;

	/// <summary>
	/// The gold packs, smallest first, under the prefix that MsgStore reads quantities from.
	/// </summary>
	public static readonly string[] allProductIds = {
		productIdPrefix + "goldpack100",
		productIdPrefix + "goldpack500",
		productIdPrefix + "goldpack1000",
		productIdPrefix + "goldpack10000",
	};
	public const string productIdPrefix = "com.ralvirex.holdemcombat.";
}
