// Stand-in for Edy's Vehicle Physics (EVP): a simple kinematic car. Its speed follows the throttle up to the
// top speed at once, the brake takes from it, and the steer turns it while it moves.
using UnityEngine;

namespace EVP
{
	public class VehicleController : MonoBehaviour
	{
		const float TURN_RATE = 90f;
		public float maxSpeedForward = 20f;
		public float maxSpeedReverse = 15f;
		public float maxDriveForce = 3000f;
		public float steerInput;
		public float throttleInput;
		public float brakeInput;
		public float speed;

		void FixedUpdate()
		{
			speed = throttleInput * (throttleInput >= 0 ? maxSpeedForward : maxSpeedReverse) * (1f - Mathf.Clamp01(brakeInput));
			if(speed == 0) return;
			transform.eulerAngles = transform.eulerAngles + new Vector3(0, steerInput * TURN_RATE * Mathf.Sign(speed) * Time.deltaTime, 0);
			transform.position = transform.position + transform.forward * (speed * Time.deltaTime);
		}
	}

	public class VehicleTelemetry : MonoBehaviour
	{
		public VehicleController target;
	}
}
