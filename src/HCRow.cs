/// <summary>
/// Holds a RowElement under the parent, built with the horizontal layout when isHorizontal is true
/// and with the vertical one otherwise.
/// </summary>
public class HCRow {

	public RowElement row { get; protected set; }

	public HCRow(string name, Element parent, bool isHorizontal = false) {
		row = isHorizontal ? RowElement.MakeHorizontal(name, parent) : RowElement.Make(name, parent);
	}
}
