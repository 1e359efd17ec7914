/*
 * Exposes the most recently awakened instance through a static field.
 */
using UnityEngine;

public class UIInstance : MonoBehaviour
{
	public static UIInstance Instance;

	private void Awake()
	{
		UIInstance.Instance = this;
	}
}
