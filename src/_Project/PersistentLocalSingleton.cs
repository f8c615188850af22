/*
 * Adds nothing to the persistent singleton base; it is just one more generic layer.
 */
using UnityEngine;

public class PersistentLocalSingleton<T> : CustomUnitySingletonPersistent<T> where T : MonoBehaviour {
}
