/*
 * Routes UI clicks: a UIEvent's OnClick passes itself and its eventValue to the single
 * UIEventHandler, which invokes every registered action in order of registration.
 */
using System;
using UnityEngine;

namespace Dorvotra.UI
{
	public enum UIEventType
	{
		Click
	}

	public class UIEvent : MonoBehaviour
	{
		public string eventValue;

		private void OnClick()
		{
			SingletonUnity<UIEventHandler>.Instance.DoAction(UIEventType.Click, this, eventValue);
		}
	}

	public class UIEventHandler : SingletonUnity<UIEventHandler>
	{
		private Action<UIEventType, UIEvent, string> actions;

		public void RegisterAction(Action<UIEventType, UIEvent, string> action)
		{
			actions += action;
		}

		public void UnRegisterAction(Action<UIEventType, UIEvent, string> action)
		{
			actions -= action;
		}

		public void DoAction(UIEventType eventType, UIEvent uiEvent, string eventValue)
		{
			// With no action registered, a click does nothing.
			actions?.Invoke(eventType, uiEvent, eventValue);
		}
	}
}
