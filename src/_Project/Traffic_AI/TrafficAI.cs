/*
 * Drives a traffic vehicle by feeding steer, throttle and brake inputs to its VehicleController so
 * it follows its Agent along the waypoints. Each physics step it steers toward the agent, brakes
 * fully while stuck, and otherwise throttles only while the agent is more than 10 units ahead and
 * speed is below maxTrafficSpeed. While stuck or collided and not seen by any camera, a countdown
 * from respawnTime runs, and RespawnCar then returns car and agent to their start state.
 * FrontDetection sets isStuck and collisions set hasCollided.
 */
using UnityEngine;

namespace EVP
{
	public class TrafficAI : MonoBehaviour {
		private float m_targetSteer;
		private float m_targetThrottle;
		private float m_targetBrake;
		internal bool hasCollided;
		internal bool frontObjectDetected;
		
		public GameObject frontDetection;
		
		
		private VehicleController m_vehicle;
		internal int wayPoint;
		private Vector3 savedPosition;
		private Quaternion savedRotation;
		internal int savedWayPoint;
		public float maxTrafficSpeed = 10.0f;
		public float respawnTime = 5.0f;
		internal float savedRespawnTime;
		internal bool isStuck;
		internal bool carRespawn;
		private float steerChangeRate = 1f;
		
		public Agent agent;
		
		// Use this for initialization
		void Start () {
			m_vehicle = GetComponent<VehicleController>();
			savedPosition = transform.position;
			savedRotation = transform.rotation;
			wayPoint = agent.wayPoint;
			savedWayPoint = wayPoint;
			// The countdown is a copy so respawnTime keeps the value to reset to.
			savedRespawnTime = respawnTime;
		}
		
		// Update is called once per frame
		void FixedUpdate () {
			Vector3 relativeVector = agent.transform.position - transform.position;
			Vector3 forward = transform.forward;
			Vector3 cross = Vector3.Cross (forward, relativeVector);
			
			// The first two arguments fill SteeringAI's parameters in swapped order, but it only
			// uses the angle between them, which is the same either way.
			SteeringAI (relativeVector, forward, cross);
			
			float relativeDistance = Vector3.Distance (transform.position, agent.transform.position);
			
			if (isStuck == true) {
				BrakeAI();
			} else {
				ThrottleAI (forward, relativeVector, relativeDistance);
			}
			
			if (isStuck == true || hasCollided == true) {
				// The countdown runs only while the renderer is unseen, so this respawn path never
				// fires in view; the count is not reset when the car becomes visible again.
				if (gameObject.GetComponent<Renderer> ().isVisible == false) {
					savedRespawnTime -= Time.deltaTime;
					// With respawnTime 5, the car respawns after 5 seconds spent both blocked and
					// unseen.
					if (savedRespawnTime < 0) {
						RespawnCar ();
					}
				}
			}
		}
		
		void OnCollisionEnter (Collision collision) {
			// Ignored while the component is disabled; hasCollided stays set until RespawnCar
			// clears it.
			if ((enabled) && (collision.contacts.Length > 0)) {
				hasCollided = true;
			}
		}

		private void SteeringAI (Vector3 forward, Vector3 targetDir, Vector3 cross) {
			// Within 3.5 degrees the wheel centres; beyond that the sign of cross.y picks left or
			// right.
			if (Vector3.Angle(forward, targetDir) > 3.5f) {
				if (cross.y < 0) {
					// Steer grows by 5.5/180 per degree: 18 degrees gives 0.55, and about 33
					// degrees or more gives full lock.
					m_targetSteer = Mathf.Clamp (-(Vector3.Angle(targetDir, forward) / 180) * 5.5f, -1, 0);
				} else {
					m_targetSteer = Mathf.Clamp ((Vector3.Angle(targetDir, forward) / 180) * 5.5f, 0, 1);
				}
			} else {
				m_targetSteer = 0.0f;
			}
			// Steering moves at most steerChangeRate per second, so a swing from 0 to 1 takes one
			// second at rate 1.
			m_vehicle.steerInput = Mathf.MoveTowards(m_vehicle.steerInput, m_targetSteer, steerChangeRate * Time.deltaTime);
		}
		
		private void ThrottleAI (Vector3 forward, Vector3 target, float relativeDistance) {
			if (relativeDistance > 10.0f && gameObject.GetComponent<VehicleTelemetry>().target.speed < maxTrafficSpeed && hasCollided == false) {
				// The throttle target is 10 divided by the heading angle, capped at 0.2: 50
				// degrees or less gives 0.2, 100 degrees gives 0.1, and 0 degrees divides to
				// infinity and is also capped; a step of 1 applies it at once.
				m_vehicle.throttleInput = Mathf.MoveTowards(m_vehicle.throttleInput, Mathf.Clamp(10 / Vector3.Angle(forward, target), 0, 0.2f), 1);
			} else {
				m_vehicle.throttleInput = Mathf.MoveTowards(m_vehicle.throttleInput, 0.0f, 1);
			}
			if ((Vector3.Angle(forward, target) > 10.0f && gameObject.GetComponent<VehicleTelemetry>().target.speed > 5.0f) || hasCollided == true) {
				// Brake is the angle in degrees clamped to 0.4, so any turn over 10 degrees brakes
				// at 0.4; after a collision a small angle such as 0.2 degrees brakes at 0.2.
				m_vehicle.brakeInput = Mathf.MoveTowards(m_vehicle.brakeInput, Mathf.Clamp(Vector3.Angle(forward, target), 0, 0.4f), 1);
			} else {
				m_vehicle.brakeInput = Mathf.MoveTowards(m_vehicle.brakeInput, 0.0f, 1);
			}
		}
		
		public void BrakeAI () {
			// Sets brake directly; while stuck, FixedUpdate skips ThrottleAI, so throttle keeps
			// its last value.
			m_vehicle.brakeInput = 1;
		}
        
		public void RespawnCar() {
			transform.position = savedPosition;
			transform.rotation = savedRotation;
			hasCollided = false;
			wayPoint = savedWayPoint;
			savedRespawnTime = respawnTime;
            // Warps the NavMeshAgent back to the position recorded in Agent.Start so agent and car
            // restart together at their saved waypoints; isStuck is not cleared here.
            agent.GetComponent<Agent>().agent.Warp (agent.GetComponent<Agent>().position);
            agent.GetComponent<Agent>().wayPoint = agent.GetComponent<Agent>().savedWayPoint;
		}
	}
}
