using UnityEngine;
using UnityEngine.UI;

public class CheckmarkElement : Element {
    public Toggle toggle { get; protected set; }

    public CheckmarkElement() {
    }

    public static CheckmarkElement Make(string name, Element parent) {
        // Requires a "checkmarkElement" prefab carrying a CheckmarkElement component. The Toggle
        // can sit on any child.
        CheckmarkElement toggle = UIPrefabs.Make<CheckmarkElement>("checkmarkElement", parent.gameObject);

        toggle.gameObject.name = name;

        toggle.toggle = toggle.GetComponentInChildren<Toggle>();

        return toggle;
    }
}
