/*
 * Gets the Managers component in Awake, then in Start begins its initialization and logs a message
 * once every manager in its start sequence reports ready.
 */
using UnityEngine;

[RequireComponent(typeof(LoadingSceneScript))]
public class SpookyHorrorHouseGameApp : MonoBehaviour
{
	#region Fields

	private Managers managers;

	#endregion
	
	#region Methods

	#endregion

	#region Messages

	private void Awake()
	{
		Debug.Log(1);
		managers = GetComponent<Managers>();
	}

	private void Start()
	{
		Debug.Log(2);
		// Unity calls Awake before Start, so managers is already assigned here; Managers runs the
		// initialization in a coroutine and calls OnManagersReady only at its end.
		managers.Initialize(OnManagersReady);

	}

	/// <summary>
	/// Вызывается по окончании загрузки менеджеров
	/// </summary>
	private void OnManagersReady()
	{
		Debug.Log("All managers are ready!");
	}
	
	#endregion
}
