/*
 * Singleton bases: a plain one built eagerly, and MonoBehaviour ones that cache a component found
 * in the scene or else create one on a new GameObject.
 */
using UnityEngine;

public class Singleton<T> where T : new()
{
	public static readonly T Instance = new T();
}

public class SingletonUnity<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	private static T instance;

	public static T Instance
	{
		get { return instance ??= FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>(); }
	}
}

public class SingletonDontDestoryUnity<T> : SingletonUnity<T> where T : MonoBehaviour, new()
{
	protected void Awake()
	{
		DontDestroyOnLoad(this);
	}
}
