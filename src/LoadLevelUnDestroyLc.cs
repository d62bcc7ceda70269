/*
 * Keeps the first instance across scene loads and destroys any later duplicate.
 */
using UnityEngine;

public class LoadLevelUnDestroyLc : MonoBehaviour
{
	public static GameObject Instance = null;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = gameObject;
			DontDestroyOnLoad (transform.gameObject);
		}
		else
		{
			Destroy (transform.gameObject);
		}
	}
}
