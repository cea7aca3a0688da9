/*
 * Instantiates the clock prefab under a parent with a preferred vertical fit and a text font
 * style, and gives access to its ClockDisplay.
 */
using UnityEngine;

public class ClockElement : Element {
    public ClockElement() : base() {
    }

    public static ClockElement Make( string name, Element parent) {
        ClockElement clock = UIPrefabs.Make<ClockElement>("clockElement", parent.gameObject);
        clock.Configure(Configurations.preferredFitVertical);
        clock.Configure("formTextNormalFont");

        clock.gameObject.name = name;

        return clock;
    }


    public ClockDisplay GetClock() {
        // Searches only this GameObject, not its children, and returns null if the component is
        // not there.
        return gameObject.GetComponent<ClockDisplay>();
    }
}
