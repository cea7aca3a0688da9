/*
 * Wraps an instantiated button prefab as a named element with an optional click action and an
 * optional text label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ButtonElement : Element {
    public Button button { get; protected set; }

    public TextElement label { get; protected set; }

    public ButtonElement() {
    }

    /// <summary>
    /// The action is bound before the label is added, and the Button component is looked up last,
    /// on the spawned object or its children.
    /// </summary>
    public static ButtonElement Make(string name, Element parent, string labelMsg, UnityAction ua = null) {
        ButtonElement btn = UIPrefabs.Make<ButtonElement>("buttonElement", parent.gameObject);
        btn.Configure("actionButtonStyle");

        if(ua != null) {
            btn.SetAction(ua);
        }

        btn.gameObject.name = name;

        // A null or empty labelMsg adds no label, which leaves label null.
        if(labelMsg != null && labelMsg != string.Empty) {
            btn.label = (TextElement)new HCText("Button Label", btn, labelMsg, 300).text
                .Configure("actionButtonFont");
        }

        btn.button = btn.gameObject.GetComponentInChildren<Button>();

        return btn;
    }



    /// <summary>
    /// Returns this so it can be chained after Make or called again later to bind an action.
    /// </summary>
    public ButtonElement SetAction(UnityAction ua) {
        Configure(new DataBinder.ButtonAction(), ua);
        return this;
    }
}
