/*
 * Keeps a stack of UI states whose bottom is the loading state. GoNextState suspends the top
 * screen and enters the new one; BackState exits the top and resumes the one below. A state's
 * screen is the UIObject whose GameObject bears its name, and a name with no such object is pushed
 * without any calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Dorvotra.UI
{
	public class UIManager : SingletonUnity<UIManager>
	{
		public UIObject[] UIObjects;
		public UILabel ToastLabel;

		private Stack<UIState> states = new(new[] { new UILoadingState() });
		private bool isHaveDialog;

		public void GoNextState(string name, params object[] objects)
		{
			Debug.Log("go " + string.Join(" ", objects.Prepend(name)));
			UIState state = states.Peek();
			UIState next = new UIState { name = name, uiObject = Array.Find(UIObjects, o => o.gameObject.name == name) };
			// The old screen gets PreSuspend, then Suspend, before the push; the new one then
			// receives the old state in Enter.
			state.uiObject?.PreSuspend(next, objects);
			state.uiObject?.Suspend(next, objects);
			states.Push(next);
			next.uiObject?.Enter(state, objects);
		}

		public void BackState()
		{
			// The loading state is never popped.
			if (states.Count < 2)
			{
				return;
			}
			UIState top = states.Pop();
			UIState state = states.Peek();
			Debug.Log("back to " + state.name);
			top.uiObject?.PreExit(state);
			top.uiObject?.Exit(state);
			state.uiObject?.Resume(top);
		}

		public void Reset(bool isEnable)
		{
			foreach (UIObject uiObject in UIObjects)
			{
				uiObject.Reset(isEnable);
			}
		}

		public void OpenDialog(string name)
		{
			isHaveDialog = true;
			Debug.Log("dialog " + name);
		}

		public bool IsHaveDialog()
		{
			return isHaveDialog;
		}

		public void Toast(string text, float time)
		{
			ToastLabel.text = text;
			NGUITools.SetActive(ToastLabel.gameObject, true);
			// Restarts the hide timer: a 2 s toast at time 0 followed by another at time 1 hides
			// at 3.
			CancelInvoke("HideToast");
			Invoke("HideToast", time);
		}

		private void HideToast()
		{
			NGUITools.SetActive(ToastLabel.gameObject, false);
		}
	}
}
