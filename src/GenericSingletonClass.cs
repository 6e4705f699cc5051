/*
 * Lazy, persistent singleton base for components. Instance first looks for an existing T in the
 * scene, and if none is found it creates a GameObject named after T and adds one. Awake keeps the
 * first instance across scene loads and destroys the GameObject of any later duplicate.
 */
using System;
using UnityEngine;

public class GenericSingletonClass<T> : MonoBehaviour where T : Component
{
	public static T Instance
	{
		get
		{
			if (GenericSingletonClass<T>.instance == null)
			{
				GenericSingletonClass<T>.instance = UnityEngine.Object.FindObjectOfType<T>();
				if (GenericSingletonClass<T>.instance == null)
				{
					GameObject gameObject = new GameObject();
					gameObject.name = typeof(T).Name;
					GenericSingletonClass<T>.instance = gameObject.AddComponent<T>();
				}
			}
			return GenericSingletonClass<T>.instance;
		}
	}

	public virtual void Awake()
	{
		if (GenericSingletonClass<T>.instance == null || GenericSingletonClass<T>.instance == (this as T))
		{
			GenericSingletonClass<T>.instance = (this as T);
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
			return;
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private static T instance;
}
