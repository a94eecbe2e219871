using UnityEngine;

/// <summary>
/// Base of the game's managers. instance is the live T in the scene: the kept one while it lives,
/// else the one found in the scene (so it is found again after a scene change), else a new one
/// on a new object.
/// </summary>
public class Singletone<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<T>();
			}
			if (_instance == null)
			{
				_instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return _instance;
		}
	}
}
