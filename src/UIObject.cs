/*
 * Base for a screen that UIManager drives through state changes, with helpers to push a state,
 * show the top menu and set the ambient light.
 */
using UnityEngine;

namespace Dorvotra.UI
{
	public abstract class UIObject : MonoBehaviour
	{
		public bool isGuideEnabel;
		public Color AmbientColor;

		/// <summary>
		/// In each hook the state is the other side of the move: Enter gets the state left,
		/// PreSuspend and Suspend the state entered, Resume the state popped, and PreExit and Exit
		/// the state resumed.
		/// </summary>
		public abstract void Enter(UIState state, params object[] objects);
		public abstract void Resume(UIState state, params object[] objects);
		public abstract void PreExit(UIState state, params object[] objects);
		public abstract void Exit(UIState state, params object[] objects);
		public abstract void Suspend(UIState state, params object[] objects);
		public abstract void PreSuspend(UIState state, params object[] objects);
		public abstract void Reset(bool isEnable);
		public abstract void OnDoAction(UIEventType eventType, UIEvent uiEvent, string eventValue);

		protected void GoNextState(string name, params object[] objects)
		{
			SingletonUnity<UIManager>.Instance.GoNextState(name, objects);
		}

		protected void SetTopMenu(object[] objects)
		{
			NGUITools.SetActive(SingletonUnity<UITopMenuObject>.Instance.gameObject, true);
		}

		protected void SetAmbientColor(bool isEnable)
		{
			RenderSettings.ambientLight = isEnable ? AmbientColor : Color.black;
		}
	}
}
