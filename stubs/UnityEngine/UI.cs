// Plain stand-in of Unity's UI package (UnityEngine.UI, UnityEngine.Events): controls hold their state,
// and events call their listeners. Not Unity's code: written from the calls in src/.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events {
	public class UnityEvent {
		readonly List<Action> calls = new List<Action>();
		public void AddListener(Action call) { calls.Add(call); }
		public void Invoke() { foreach (Action call in calls.ToArray()) call(); }
	}

	public class UnityEvent<T> {
		readonly List<Action<T>> calls = new List<Action<T>>();
		public void AddListener(Action<T> call) { calls.Add(call); }
		public void Invoke(T value) { foreach (Action<T> call in calls.ToArray()) call(value); }
	}
}

namespace UnityEngine.UI {
	using UnityEngine.Events;

	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public float fillAmount = 1f;
		public Color color = Color.white;
	}

	public class Selectable : Behaviour {
		public bool interactable = true;
	}

	public class Button : Selectable {
		public readonly UnityEvent onClick = new UnityEvent();
	}

	public class Toggle : Selectable {
		bool on;
		public readonly UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

		/// A new value calls onValueChanged.
		public bool isOn {
			get { return on; }
			set {
				if (on == value) return;
				on = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
