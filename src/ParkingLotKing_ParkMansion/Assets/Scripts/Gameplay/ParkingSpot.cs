/*
 * Marks a level spot as a checkpoint or a parking place and toggles its focused and disabled
 * visuals.
 */
using UnityEngine;

public class ParkingSpot : MonoBehaviour {

	public enum ParkingSpotType {
		CheckPoint,
		ParkingPlace
	}
	
	public ParkingSpotType type;

	public GameObject focusGameObject;
	public GameObject disabledGameObject;
	
	public void setFocus(bool value) {
        // Resets alpha and reactivates the spot, undoing an earlier fade-out when a round
        // restarts.
        this.GetComponent<AlphaCollector>().alpha = 1.0f;
		this.gameObject.SetActive(true);
		focusGameObject.SetActive(value);
		disabledGameObject.SetActive(!value);
	}
	
	
}
