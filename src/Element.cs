/*
 * Base component for every UI element, with three chainable Configure overloads that each return
 * the same element so calls can be strung together.
 */
using UnityEngine;
using System.Collections.Generic;

public class Element : MonoBehaviour {

	public Element Configure(params string[] defaultNames) {
		foreach (string name in defaultNames) {
			UIDefaults.LoadDefault(name, gameObject);
		}
		return this;
	}
	
	public Element Configure(DataBinder.Binder binder, object value) {
		binder.installValue(value, gameObject);
		return this;
	}
	
	/// <summary>
	/// Lists run in array order, and the configers in each list run in list order.
	/// </summary>
	public Element Configure(params List<Configer>[] configerLists) {
		foreach (List<Configer> configers in configerLists) {
			foreach (Configer configer in configers) {
				configer(this);
			}
		}
		return this;
	}
}
