using System;
using UnityEngine;

public class MainGuideManager : SingletonUnity<MainGuideManager>
{
	public class WaitStart
	{
	}

	public class SecondStart
	{
	}

	// One a step, each named after its step's class.
	public GameObject[] Guides;

	public void StartGuide<T>()
	{
		Array.Find(Guides, g => g.name == typeof(T).Name).SetActive(true);
	}

	public void EndGuide<T>()
	{
		Array.Find(Guides, g => g.name == typeof(T).Name).SetActive(false);
	}
}
