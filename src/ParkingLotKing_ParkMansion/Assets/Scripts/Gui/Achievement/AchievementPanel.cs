/*
 * Declares AchievementPanel, an empty component with no fields or behaviour.
 */
using UnityEngine;

public class AchievementPanel : MonoBehaviour {
	
}
