/*
 * Small UI helpers: one makes a named canvas from a prefab, the others resize images through their
 * RectTransform.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Templates {
    public static Canvas MakeCanvas( string prefabName, string name ) {
        // Instantiates the prefab returned by UIPrefabs.Find and renames the copy; the prefab root
        // needs a Canvas component for c to be usable.
        GameObject cgo = UnityEngine.Object.Instantiate(UIPrefabs.Find(prefabName)) as GameObject;
        Canvas c = cgo.GetComponent<Canvas>();
        c.gameObject.name = name;
        return c;
    }

    public static void SizeImage( Image i, UnityEngine.Vector2 size) {
        // sizeDelta matches the rect size only when the anchors do not stretch.
        i.rectTransform.sizeDelta = size;
    }

    public static void SizeImage( Canvas c, UnityEngine.Vector2 size ) {
        // Resizes the first Image found on the canvas or its children; if there is none, it only
        // logs.
        Image ci = c.GetComponentInChildren<Image>();
        if (ci != null) {
            SizeImage( ci, size );
        } else {
            Log.DebugServer("Unable to find Image to size within SizeImage on Canvas " + c.name );
        }
    }
}
