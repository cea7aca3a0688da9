/*
 * Applies default values to a target GameObject: each entry pairs a provider yielding a raw value
 * with a binder installing it.
 */
using UnityEngine;
using System.Reflection;
using SimpleJSON;
using FullInspector;


public class Configurator : BaseBehavior<FullSerializerSerializer> {
	// Default configuration settings
	public UIDefaults.Default[] configs;

	public void LoadConfigs(GameObject target) {
		// Null configs are only logged; nothing is installed.
		if( configs == null ) {
			Log.DebugServer("Configurator on " + gameObject.name + " has null configs");
		}
		
		if( configs != null ) {
			foreach( UIDefaults.Default config in configs ) {
				config.binder.installValue( config.provider.GetRawValue(), target);
			}
		}
	}

	public class Default {
		public DataBinder.Binder binder;
		public DataProvider.Provider provider;
	}

	public class DefaultGroup {
		public string name;
		public Default[] values;
	}
}
