// Stand-in for NGUI, the UI library the game draws with: the members the game's scripts call.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}

public class UILabel : MonoBehaviour
{
	string mText;

	public string text
	{
		get { return mText; }
		set
		{
			mText = value;
			Debug.Log(gameObject.name + ": " + value);
		}
	}
}
