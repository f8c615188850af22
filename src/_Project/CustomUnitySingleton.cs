/*
 * Per-type singleton base: each Awake sets the waking component as Instance, replacing any earlier
 * one, then calls CustomAwake.
 */
using UnityEngine;

public class CustomUnitySingleton<T> : MonoBehaviour where T : MonoBehaviour {

	public static T Instance { get; private set; }

	public static bool hasInstance {
		get {
			return Instance != null;
		}
	}

	void Awake() {
		Instance = this as T;
		CustomAwake();
	}

	protected virtual void CustomAwake() {
	}
}
