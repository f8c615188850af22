/*
 * Loads a scene by name through Unity's SceneManager.
 */
using UnityEngine.SceneManagement;

public class TransitionManager : CustomUnitySingletonPersistent<TransitionManager> {

	public void navigateToScene(string sceneName) {
		SceneManager.LoadScene(sceneName);
	}
}
