using UnityEngine;

/// <summary>
/// Base of a component that exists once: Awake keeps the first instance and removes later copies.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	public static T Instance;

	public virtual void Awake () {
		if (Instance != null && Instance != this)
			Destroy (gameObject);
		else
			Instance = this as T;
	}
}
