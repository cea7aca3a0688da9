/// <summary>
/// Wraps one photo data record in a field named data.
/// </summary>
public class FbPhotoWrapper {
	public FbPhotoData data;
}
