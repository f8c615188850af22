/*
 * Holds a progress slider and timer label; enabling it clears the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkingBar : MonoBehaviour {

	public GameObject countDownObject;

	public Slider progressBar;
	public Text timerLabel;

	void OnEnable()
	{
		timerLabel.text = string.Empty;
	}
}
