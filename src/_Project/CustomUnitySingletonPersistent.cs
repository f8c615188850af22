using UnityEngine;

public class CustomUnitySingletonPersistent<T> : MonoBehaviour where T : MonoBehaviour {

	static T instance;

	//The live one in the scene, else one made on a new object; kept across scene loads
	public static T Instance {
		get {
			if(instance == null) {
				instance = FindObjectOfType<T>();
				if(instance == null) {
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	void Awake() {
		instance = this as T;
		DontDestroyOnLoad(gameObject);
		CustomAwake();
	}

	protected virtual void CustomAwake() {
	}
}
