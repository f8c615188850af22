/*
 * Shows the car skin matching DataManager.currentCar and exposes it as currentSkin, resyncing only
 * when that index changes.
 */
using UnityEngine;

public class PlayerCar : MonoBehaviour {

	public CarSkinElement[] cars;

	internal CarSkinElement currentSkin;
	/// <summary>
	/// -1 matches no car, which forces the first sync.
	/// </summary>
	int _currentSkinIndex = -1;
	
	void OnEnable() {
		Update();
	}

	// Update is called once per frame
	void Update () {
		if(_currentSkinIndex != DataManager.Instance.currentCar) {
			_currentSkinIndex = DataManager.Instance.currentCar;
			currentSkin = cars[DataManager.Instance.currentCar];
			Utils.SetActive(cars, true, _currentSkinIndex);
		}
	}
}
