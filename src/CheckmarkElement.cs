/*
 * Instantiates the checkmark prefab under a parent, names it, and caches the first Toggle found on
 * it or its children.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckmarkElement : Element {
    public Toggle toggle { get; protected set; }

    public CheckmarkElement() {
    }

    public static CheckmarkElement Make(string name, Element parent) {
        CheckmarkElement checkmark = UIPrefabs.Make<CheckmarkElement>("checkmarkElement", parent.gameObject);

        checkmark.gameObject.name = name;

        // toggle stays null if the prefab holds no Toggle.
        checkmark.toggle = checkmark.GetComponentInChildren<Toggle>();

        return checkmark;
    }
}
