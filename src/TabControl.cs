using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using FullInspector;

public class TabControl : BaseBehavior<FullSerializerSerializer>
{
    public List<TabControlEntry> entries;

    /// <summary>
    /// Listeners are hooked up only in Start, so entries added later with AddEntry get no click
    /// handler.
    /// </summary>
    protected virtual void Start()
    {
        foreach (TabControlEntry entry in entries)
            AddButtonListener(entry);

        // Default as wanted
        if (entries.Count > 0)
            SelectTab(entries[0]);
    }

    public void AddEntry(TabControlEntry entry)
    {
        entries.Add(entry);
    }

    private void AddButtonListener(TabControlEntry entry)
    {
        entry.tab.onClick.AddListener(
            delegate
        {
            SelectTab(entry);
        }
        );
    }

    /// <summary>
    /// Exactly one panel is active and its tab cannot be clicked; every other tab stays clickable
    /// with its panel hidden.
    /// </summary>
    private void SelectTab(TabControlEntry selectedEntry)
    {
        foreach (TabControlEntry entry in entries)
        {
            bool isSelectedEntry = entry == selectedEntry;

            // We disable the button so that you cannot click it (and so can use the color as a cue for selection)
            entry.tab.interactable = !isSelectedEntry;

            // Enabled panel -> selected tab
            entry.panel.SetActive(isSelectedEntry);
        }
    }
}
