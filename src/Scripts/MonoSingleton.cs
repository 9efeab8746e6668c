using UnityEngine;

// The one instance of T. Subclasses declare their own Awake, so the instance is found lazily:
// the cached one while it lives, else the one in the scene, else a new one on a new GameObject named after T.
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
	private static T m_instance;

	public static T instance
	{
		get
		{
			//a destroyed object equals null
			if (m_instance == null) {
				m_instance = FindObjectOfType<T>();
				if (m_instance == null) {
					m_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return m_instance;
		}
	}
}
