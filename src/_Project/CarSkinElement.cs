using UnityEngine;

//One of the player's cars
public class CarSkinElement : MonoBehaviour {

	void OnCollisionEnter(Collision collision) {
		GameHud.Instance.onPlayerCollision();
	}
}
