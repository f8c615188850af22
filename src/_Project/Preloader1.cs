/*
 * Plays the logo tween and, when it completes, navigates to "GameScene".
 */
using UnityEngine;

public class Preloader1 : MonoBehaviour {

	public GameObject logo;

	void Start () {
		
		Utils.playTween(logo, true, 0.5f, (a) => {
			CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("GameScene");
		});
	}
}
