/// <summary>
/// Holds a photo's URL, pixel size and whether it is a silhouette.
/// </summary>
public class FbPhotoData {
	public string url;
	public int width;
	public int height;
	public bool is_silhouette;
}
