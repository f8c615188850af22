/*
 * Defines one level as an ordered series of spots that the player's car must reach. initialize
 * computes three time thresholds from the level's base time plus the current car's bonus, focuses
 * the first spot, places the car at the start point, and scales its speed and force by the upgrade
 * level. mUpdate, called by GameHud each frame of play, checks the current spot. Checkpoints pass
 * on proximity, parking places need the car close and aligned for a timed hold, and completing the
 * last spot wins the level.
 */
using UnityEngine;

public class LevelClass : MonoBehaviour {

	public float timeLevelValue;
	public float[] timeLevel;
	public GameObject startPoint;
	
	/// <summary>
	/// The map is the level's grandparent, so each level sits two hierarchy steps below its map
	/// object.
	/// </summary>
	internal GameObject mapObject {
		get {
			return transform.parent.parent.gameObject;
		}
	}
	
	ParkingSpot[] _parkingSpotArray;
	/// <summary>
	/// Collected once and cached, ordered by each spot's sibling index under its parent. Spots
	/// added after the first read are not picked up.
	/// </summary>
	internal ParkingSpot[] parkingSpotArray {
		get {
			if(_parkingSpotArray == null) {
				_parkingSpotArray = GetComponentsInChildren<ParkingSpot>();
				
				//sort spot according to their child index in hierarchy
				System.Array.Sort(_parkingSpotArray, delegate(MonoBehaviour go1, MonoBehaviour go2) {
		       	return go1.transform.GetSiblingIndex().CompareTo(go2.transform.GetSiblingIndex());
		        });
	        }
	        
	        return _parkingSpotArray;
		}
	}
	
	internal int currentSpotIndex = 0;

	internal bool isParking = false;
	
	const float MAX_DISTANCE_CHECK = 6.0f;
	const float MAX_DISTANCE_TO_PARK = 1.4f;
	const float MAX_ROTATION_TO_PARK = 5.0f;
	const float TIME_TO_PARK = 5f;
	float winTimer = 0f;

	//Access to player's car transform
	public Transform currentCar {
		get {
			return game.playerCar.currentSkin.transform;
		}
	}
	
	public void initialize() {

		// The thresholds for three, two and one stars are base plus car bonus, then 10 and 20
		// seconds more. Base 60 with bonus 5 gives {65, 75, 85}.
		float time = timeLevelValue + Garage.Instance.carBonuses[DataManager.Instance.currentCar].extraTime;
		timeLevel = new float[] { time, time + 10f, time + 20f } ;
		//Init current spot
		currentSpotIndex = 0;
		for(int i = 0; i < parkingSpotArray.Length; i++) {
			parkingSpotArray[i].setFocus(i == 0);
		}
		
		Time.timeScale = 1f;
		
		Transform spawnTransform = startPoint.transform;
		currentCar.position = spawnTransform.position;
		currentCar.eulerAngles = spawnTransform.eulerAngles;
		
		EVP.VehicleController controller = currentCar.GetComponent<EVP.VehicleController>();

		float upgradeLevel = DataManager.Instance.upgradeLevel;

		// An upgradeLevel from 0 to 1 maps forward speed from 20 to 30 and force from 3000 to
		// 8000, with reverse 5 below forward. At 0.5 that gives 25, 5500 and 20.
		controller.maxSpeedForward = Mathf.Lerp(20.0f, 30.0f, upgradeLevel);
		controller.maxSpeedReverse = controller.maxSpeedForward - 5.0f;
		controller.maxDriveForce = Mathf.Lerp(3000f, 8000f, upgradeLevel);
	}
	
	public void mUpdate() {
		float distanceFromSpot = Vector3.Distance(currentCar.position, currentSpot.transform.position);
		// Mathf.DeltaAngle gives the shortest yaw difference, so its absolute value lies between 0
		// and 180.
		float rotationDiff = Mathf.Abs(Mathf.DeltaAngle(currentCar.eulerAngles.y, currentSpot.transform.eulerAngles.y));
		switch(currentSpot.type) {

		case ParkingSpot.ParkingSpotType.CheckPoint:
			if(distanceFromSpot < MAX_DISTANCE_CHECK) {
				if(this.currentSpotIndex == parkingSpotArray.Length - 1) {
					//final spot
					game.winGame();
				} else {
					goNextSpot();
					game.hitCheckPoint();
				}
			}
			break;
		case ParkingSpot.ParkingSpotType.ParkingPlace:
			// Adds the distance beyond 1.4 units divided by 6 and the yaw beyond 5 degrees divided
			// by 30, clamps each part, then clamps the sum. For 2.0 units and 6 degrees: 0.1 +
			// 0.033 = 0.133, too far to park.
			float parkingOffset = Mathf.Clamp01(Mathf.Clamp01((distanceFromSpot - MAX_DISTANCE_TO_PARK) / MAX_DISTANCE_CHECK) + Mathf.Clamp01((rotationDiff - MAX_ROTATION_TO_PARK) / 30f));

			// An offset below 0.1 starts a five-second countdown, one above 0.1 cancels it, and
			// exactly 0.1 keeps the current state.
			if(parkingOffset < 0.1f && !isParking) {
				isParking = true;
				winTimer = TIME_TO_PARK;
			}
			
			if(parkingOffset > 0.1f && isParking) {
				isParking = false;
			}
			
			// The extra second makes the label start at 6 and read 1 as the timer nears zero.
			game.closeToPark(parkingOffset, isParking, winTimer + 1f);
			
			if(isParking) {
				winTimer -= Time.deltaTime;
				if(winTimer <= 0) {
					isParking = false;
					
					// A value of 1 is not below 0.9, so this hides the parking bar before moving
					// on.
					game.closeToPark(1f, false, 1f);
					
					//Win!
					if(this.currentSpotIndex == parkingSpotArray.Length - 1) {
						game.winGame();
					} else {
						goNextSpot();
					}
				}
			}
			break;
		}
	}
	
	public void goNextSpot() {
		// The previous spot is captured before the index advances, because the fade callback runs
		// later, when currentSpot would already be the next spot.
		GameObject previousSpot = currentSpot.gameObject;
		Utils.playTween(previousSpot, false, 0.5f, delegate(GameObject a) {
			previousSpot.SetActive(false);
		});

		// Callers advance only when this is not the last spot, which keeps the index in range.
		currentSpotIndex ++;
		currentSpot.setFocus(true);
	}
	
	public ParkingSpot currentSpot {
		get {
			return parkingSpotArray[currentSpotIndex];
		}
	}

	
	public GameHud game {
		get {
			return GameHud.Instance;
		}
	}
	
}
