/*
 * Instance caches the first active T found in the scene; if there is none, it creates a GameObject
 * named after T and adds one.
 */
using UnityEngine;

/// <summary>
/// シーンに一つだけのコンポーネント. Instanceは絶対にNULLではない（無ければ作る）
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = (T)FindObjectOfType (typeof(T));
				if (instance == null) {
					instance = new GameObject (typeof(T).Name).AddComponent<T> ();
				}
			}
			return instance;
		}
	}
}
