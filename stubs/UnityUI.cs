// Stand-in for Unity's UI and events (UnityEngine.UI, UnityEngine.Events): only the members that the game's
// scripts call. A scene's buttons call their targets' public methods by name (persistent listeners), as Unity does.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T>(T arg);

	public abstract class UnityEventBase { }

	public class UnityEvent : UnityEventBase
	{
		List<(Object target, string method, object argument)> persistent = new List<(Object, string, object)>();
		List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) => calls.Add(call);
		public void RemoveAllListeners() => calls.Clear();

		// What a scene sets: the target's public method, called with argument if given.
		public void AddPersistentListener(Object target, string method, object argument = null) => persistent.Add((target, method, argument));

		public void Invoke()
		{
			foreach(var (target, method, argument) in persistent.ToList()) {
				var m = target.GetType().GetMethod(method);
				m.Invoke(target, m.GetParameters().Select((p, i) => i == 0 && argument != null ? argument : p.DefaultValue).ToArray());
			}
			foreach(UnityAction call in calls.ToList()) call();
		}

		// A copy for Instantiate: the persistent listeners, remapped; not the ones added at run time.
		internal UnityEvent copy(Func<object, object> remap) =>
			new UnityEvent { persistent = persistent.Select(p => ((Object)remap(p.target), p.method, remap(p.argument))).ToList() };
	}

	public class UnityEvent<T> : UnityEventBase
	{
		List<UnityAction<T>> calls = new List<UnityAction<T>>();
		public void AddListener(UnityAction<T> call) => calls.Add(call);
		public void Invoke(T arg)
		{
			foreach(UnityAction<T> call in calls.ToList()) call(arg);
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Button : MonoBehaviour
	{
		public UnityEvent onClick = new UnityEvent();
	}

	public class Toggle : MonoBehaviour
	{
		bool _isOn;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
		public bool isOn {
			get => _isOn;
			set {
				if(_isOn == value) return;
				_isOn = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class Slider : MonoBehaviour
	{
		float _value;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();
		public float value {
			get => _value;
			set {
				if(_value == value) return;
				_value = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
