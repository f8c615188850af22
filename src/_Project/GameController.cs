/*
 * Each frame, turns the input axes into driving input for the current skin's VehicleController.
 * Positive vertical becomes throttle and negative becomes reverse. Horizontal is scaled by the
 * saved sensitivity and clamped to -1 to 1.
 */
using UnityEngine;
using EVP;

public class GameController : CustomUnitySingleton<GameController> {

	//By steerType, and by steerPosition
	public GameObject[] steerControls;
	public GameObject[] steerPositions;

	internal float throttle;
	internal float reverse;
	internal float steer;

	protected override void CustomAwake() {
		mUpdate();
	}

	void Update() {
		float vertical = Input.GetAxis("Vertical");
		// A vertical of -0.5 gives throttle 0 and reverse 0.5, so throttleInput is -0.5.
		throttle = Mathf.Max(vertical, 0f);
		reverse = Mathf.Max(-vertical, 0f);
		steer = Input.GetAxis("Horizontal") * DataManager.Instance.persistentObject.steerSensitivity;

		VehicleController car = GameHud.Instance.playerCar.currentSkin.GetComponent<VehicleController>();
		car.throttleInput = throttle - reverse;
		car.steerInput = Mathf.Clamp(steer, -1f, 1f);
	}

	//Shows the controls of the chosen type and position
	public void mUpdate() {
		Utils.SetActive(steerControls, true, DataManager.Instance.persistentObject.steerType);
		Utils.SetActive(steerPositions, true, DataManager.Instance.persistentObject.steerPosition);
	}
}
