/*
 * Wraps a TextMeshPro prefab as a TextElement, a row holding one text, and a vertical scrollbar
 * element.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TextElement : Element {
    public TMPro.TextMeshProUGUI text { get; protected set; }
    public TextElement() { }

    public static TextElement Make(string name, Element parent, string msg) {
        // Make instantiates the prefab, applies fit and font styles, names it, sets the message,
        // then caches the TMP component. SetText writes through the data binder and does not need
        // that cache.
        TextElement element = UIPrefabs.Make<TextElement>("textElement", parent.gameObject);

        element.Configure(Configurations.preferredFitVertical);
        element.Configure("formTextNormalFont");

        element.gameObject.name = name;
        element.SetText(msg);
        element.text = element.gameObject.GetComponent<TMPro.TextMeshProUGUI>();

        return element;
    }

    public TextElement SetText(string text) {
        Configure(new DataBinder.TMProText(), text);
        // Returns this so calls can be chained.
        return this;
    }
}

public class TextRow  {

    public RowElement row { get; protected set; }
    public TextElement text { get; protected set; }

    public TextRow(string name, Element parent, string msg) {
        row = new HCRow(name + " Row", parent, false).row;
        text = new HCText(name + " Text", row, msg, 300).text;
    }
}

public class VerticalScrollbarElement : Element {
    public VerticalScrollbarElement() { }

    public static VerticalScrollbarElement Make(Element parent) {
        VerticalScrollbarElement element = UIPrefabs.Make<VerticalScrollbarElement>("verticalScrollbarElement", parent.gameObject);
        return element;
    }

    public UnityEngine.UI.Scrollbar GetScrollbar() {
        // Looks up the component on every call; nothing is cached.
        return gameObject.GetComponent<UnityEngine.UI.Scrollbar>();
    }
}
