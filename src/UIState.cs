/*
 * A UI stack entry: a name and its screen, null when none.
 */
namespace Dorvotra.UI
{
	public class UIState
	{
		public string name;
		public UIObject uiObject;
	}

	public class UILoadingState : UIState
	{
		public UILoadingState()
		{
			name = "UILoading";
		}
	}
}
