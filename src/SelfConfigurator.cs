/*
 * Applies each named UI default in defaults to its own GameObject once: in Start when onStart is
 * set, otherwise on the first Update.
 */
using FullInspector;
using UnityEngine;

public class SelfConfigurator : BaseBehavior<FullInspector.FullSerializerSerializer> {
	protected bool loaded = false;
	public string[] defaults;
	public bool onStart = false;

	// Use this for initialization
	protected void Start () {
		if (onStart) {
			loaded = true;
			foreach (string p in defaults) {
				UIDefaults.LoadDefault( p, this.gameObject );
			}
		}
	}
	
	// Update is called once per frame
	protected void Update () {
		if (!loaded) {
			loaded = true;
			foreach (string p in defaults) {
				UIDefaults.LoadDefault( p, this.gameObject );
			}
		}
	}
}
