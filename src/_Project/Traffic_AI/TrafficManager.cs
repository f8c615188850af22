/*
 * Holds per-pack maps of waypoint tracks and traffic cars; respawnCars resets each active car of
 * the current pack and does nothing when that pack has no map.
 */
using UnityEngine;

namespace EVP
{
	/// <summary>
	/// Serializable so Map entries can be edited as plain data inside TrafficManager's maps array.
	/// </summary>
	[System.Serializable]
	public class Map {
		public WayPoints[] tracks;
		public GameObject[] cars;
	}

	public class TrafficManager : CustomUnitySingleton<TrafficManager> {
		public Map[] maps;

		public void respawnCars() {
			if(DataManager.Instance.currentPack < maps.Length){
				for (int i = 0; i < maps[DataManager.Instance.currentPack].cars.Length; i++) {
					if (maps[DataManager.Instance.currentPack].cars[i].gameObject.activeInHierarchy) {
						maps[DataManager.Instance.currentPack].cars[i].gameObject.GetComponent<TrafficAI>().RespawnCar();
					}
				}
			}
		}

	}
}
