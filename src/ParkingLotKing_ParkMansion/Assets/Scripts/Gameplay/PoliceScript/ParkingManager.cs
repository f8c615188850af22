/*
 * Keeps a guide arrow above the player's car and points it at the current spot of the current
 * level.
 */
using UnityEngine;

public class ParkingManager : MonoBehaviour {

	public GameObject arrowCarPrefab;
	private GameObject arrowCar;

	public Vector3 ARROW_OFFSET = new Vector3(0,4,0);
	
	// Update is called once per frame
	void Update () {
		updateArrow();
	}

	private void updateArrow()
	{
		Transform currentCar = GameHud.Instance.playerCar.currentSkin.transform;

		// The arrow is spawned from the prefab on the first frame and positioned from the next
		// frame on. It is hidden when the car is within 5 units of the spot.
		if(arrowCar != null)
		{
			arrowCar.SetActive(Vector3.Distance(currentCar.position, CustomUnitySingleton<LevelContainer>.Instance.currentLevel.currentSpot.transform.position) > 5f);
			
			arrowCar.transform.position = currentCar.position + ARROW_OFFSET;
			// The target uses the arrow's own height, so the arrow turns only around the vertical
			// axis.
			arrowCar.transform.LookAt(new Vector3(CustomUnitySingleton<LevelContainer>.Instance.currentLevel.currentSpot.transform.position.x, arrowCar.transform.position.y, CustomUnitySingleton<LevelContainer>.Instance.currentLevel.currentSpot.transform.position.z));
			return;
		}

		if(arrowCarPrefab != null)
		{
			arrowCar = GameObject.Instantiate(arrowCarPrefab);
		}
	}
}
