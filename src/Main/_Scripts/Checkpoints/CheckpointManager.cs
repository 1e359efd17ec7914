using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckpointManager : MonoBehaviour
{
	#region Fields

	/// <summary>
	/// Префикс для названия локальных ключей.
	/// </summary>
	private const string PREFIX_FOR_SERIALIZATION = "CHECKPOINT_";

	/// <summary>
	/// Обратный вызов для подписки на событие изменения локального чекпойнта.
	/// </summary>
	public event Action<string, bool> OnLocalSceneCheckpointChanged;

	/// <summary>
	/// Обратный вызов для подписки на событие изменения глобального чекпойнта.
	/// </summary>
	public event Action<string, bool> OnGlobalCheckpointChanged;
	#endregion

	#region Methods
	private void OnDestroy()
	{
		SceneManager.sceneLoaded -= InitializeCheckpoints;
		SceneManager.sceneUnloaded -= ClearCheckpointsCallbacks;
	}

	/// <summary>
	/// Вызывается при загрузке сцены.
	/// </summary>
	/// <param name="scene">Загруждаемая сцена.</param>
	/// <param name="mode">Режим загрузки.</param>
	private void InitializeCheckpoints(Scene scene, LoadSceneMode mode)
	{
		// находим все объекты
		CheckpointsStarter[] starters = FindObjectsOfType<CheckpointsStarter>();

		// для каждого инициализируем
		foreach (CheckpointsStarter starter in starters)
		{
			starter.Init();
		}
	}

	/// <summary>
	/// Отписывает от событий LocalCheckpointChanged и GlobalCheckpointChanged локальные чекпойнты.
	/// </summary>
	/// <param name="scene">Сцена, с которой нужно отписаться.</param>
	private void ClearCheckpointsCallbacks(Scene scene)
	{
		OnLocalSceneCheckpointChanged = null;
		OnGlobalCheckpointChanged = null;
	}

	/// <summary>
	/// Инициализация менеджера.
	/// </summary>
	public void Init()
	{
		// подписка на событие...
		SceneManager.sceneLoaded += InitializeCheckpoints;
		// ... и отписка
		SceneManager.sceneUnloaded += ClearCheckpointsCallbacks;
	}

	/// <summary>
	/// Устанавливает значение локального чекпойнта.
	/// </summary>
	/// <param name="key">Ключ.</param>
	/// <param name="val">Значение.</param>
	public void SetLocalSceneCheckpoint(string key, bool val)
	{
		// установка значения
		PlayerPrefs.SetInt(key, (val ? 1 : 0));

		// вызов обратного вызова
		OnLocalSceneCheckpointChanged?.Invoke(key, val);
	}

	/// <summary>
	/// Устанавливает значение глобального чекпойнта.
	/// </summary>
	/// <param name="key">Ключ.</param>
	/// <param name="val">Значение.</param>
	public void SetGlobalCheckpoint(string key, bool val)
	{	
		// установка значения
		PlayerPrefs.SetInt(key, (val ? 1 : 0));

		// вызов обратного вызова
		OnGlobalCheckpointChanged?.Invoke(key, val);
	}

	/// <summary>
	/// Возвращает значение локального чекпойнта.
	/// </summary>
	/// <param name="key">Ключ.</param>
	/// <returns>Значение чекпойнта.</returns>
	public bool GetLocalSceneCheckPoint(string key)
	{
		return PlayerPrefs.GetInt(key) == 1 ? true : false;
	}

	/// <summary>
	/// Возвращает значение глобального чекпойнта.
	/// </summary>
	/// <param name="key">Ключ.</param>
	/// <returns>Значение чекпойнта.</returns>
	public bool GetGlobalCheckPoint(string key)
	{
		return PlayerPrefs.GetInt(key) == 1 ? true : false;
	}

	#endregion
}
