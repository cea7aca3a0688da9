/// <summary>
/// Holds a PhotoElement under the parent, made from the framed prefab unless withFrame is false.
/// </summary>
public class HCPhoto {

	public PhotoElement photo { get; protected set; }

	public HCPhoto(string name, Element parent, bool withFrame = true) {
		photo = PhotoElement.Make(name, parent, withFrame);
	}
}
