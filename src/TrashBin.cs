/*
 * Reparents objects under this transform and destroys them all together on Clear.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TrashBin : MonoBehaviour {
	protected List<GameObject> items = new List<GameObject>();

	public void Add( GameObject go ) {
		// Passing true keeps each object's world position when it is reparented.
		go.transform.SetParent( this.transform, true );
		items.Add( go );
	}

	public void Add( Component c ) {
		Add( c.gameObject );
	}

	public void Clear() {
		// A failed Destroy is logged and skipped; the list is emptied either way.
		foreach ( GameObject ob in items ) {
			try {
				UnityEngine.Object.Destroy( ob );
			} catch( Exception e ) {
				Log.DebugServer( "Failure destroying " + ob.name  + " in trash bin. Error: " + e.Message );
			}
		}
		items.Clear();
	}
}
