/// <summary>
/// Holds a ClockElement made under the given parent with the given name.
/// </summary>
public class HCClock {

	public ClockElement clock { get; protected set; }

	public HCClock(string name, Element parent) {
		clock = ClockElement.Make(name, parent);
	}
}
