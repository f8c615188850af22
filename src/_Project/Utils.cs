using System;
using UnityEngine;

public static class Utils {

	//With an index: that one set to value, the rest to the other
	public static void SetActive(GameObject[] objects, bool value, int index = -1) {
		for(int i = 0; i < objects.Length; i++) {
			objects[i].SetActive(index < 0 || i == index ? value : !value);
		}
	}

	public static void SetActive<T>(T[] components, bool value, int index = -1) where T : Component {
		SetActive(Array.ConvertAll(components, component => component.gameObject), value, index);
	}

	public static void SetAlpha(GameObject go, float alpha) {
		alphaCollector(go).alpha = alpha;
	}

	//A hidden object is left active for done to turn off
	public static void playTween(GameObject go, bool show, float duration = 0.3f, Action<GameObject> done = null) {
		if(show) {
			go.SetActive(true);
		}
		alphaCollector(go).fade(show ? 1f : 0f, duration, done);
	}

	//Fades only when the asked state differs
	public static void setActiveTween(GameObject go, bool active, bool keepActive = false) {
		AlphaCollector collector = alphaCollector(go);
		if(active ? go.activeSelf && collector.target == 1f : !go.activeSelf || collector.target == 0f) {
			return;
		}
		playTween(go, active, 0.3f, delegate(GameObject tweened) {
			tweened.SetActive(active || keepActive);
		});
	}

	public static void setVisibleTween(GameObject go, bool visible) {
		setActiveTween(go, visible, true);
	}

	static AlphaCollector alphaCollector(GameObject go) {
		AlphaCollector collector = go.GetComponent<AlphaCollector>();
		return collector != null ? collector : go.AddComponent<AlphaCollector>();
	}
}
