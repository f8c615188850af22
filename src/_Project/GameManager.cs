/*
 * Forwards the platform's mobile flag as a static property.
 */
using UnityEngine;

public static class GameManager {

	public static bool isMobilePlatform {
		get {
			return Application.isMobilePlatform;
		}
	}
}
