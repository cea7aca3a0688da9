using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One tab of a TabControl: the button that selects it and the panel it shows.
/// </summary>
[System.Serializable]
public class TabControlEntry {
    public Button tab;
    public GameObject panel;
}
