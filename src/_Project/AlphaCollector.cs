/*
 * Keeps one alpha and copies it into the colour of every Graphic on its object and below. fade
 * sets a target, a speed and a callback; Update moves alpha toward the target each frame and calls
 * the callback once on arrival. Setting alpha jumps there at once and drops any pending callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//Applies its alpha to the Graphics below it, and runs the fades
public class AlphaCollector : MonoBehaviour {

	float _alpha = 1f;
	float speed;
	Action<GameObject> onDone;
	internal float target = 1f;

	//Setting it stops the fade
	public float alpha {
		get {
			return _alpha;
		}
		set {
			target = value;
			onDone = null;
			apply(value);
		}
	}

	public void fade(float to, float duration, Action<GameObject> done) {
		target = to;
		// Speed is per second: a 0.3 second fade moves about 3.33 per second, so 0 to 1 takes 0.3
		// seconds.
		speed = 1f / duration;
		onDone = done;
	}

	void Update() {
		if(_alpha == target && onDone == null) {
			return;
		}
		apply(Mathf.MoveTowards(_alpha, target, speed * Time.deltaTime));
		if(_alpha == target && onDone != null) {
			Action<GameObject> done = onDone;
			onDone = null;
			done(gameObject);
		}
	}

	void apply(float value) {
		_alpha = value;
		foreach(Graphic graphic in GetComponentsInChildren<Graphic>()) {
			Color color = graphic.color;
			color.a = value;
			graphic.color = color;
		}
	}
}
