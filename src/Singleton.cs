using UnityEngine;

/// <summary>
/// Base for a manager that the scene holds once; Instance finds that one object on first use.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance = null;

	public static T Instance {
		get {
			// A destroyed instance compares equal to null, so a new scene's object is found again.
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(T)) as T;
			}
			return _instance;
		}
	}
}
