using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AdvManager))]
public class Managers : AbstractComponentManager
{
	#region Fields
	#endregion

	#region Properties

	/// <summary>
	/// Возвращает компонент рекламы.
	/// </summary>
	public static AdvManager advManager
	{
		get;
		private set;
	}

	/// <summary>
	/// Расчитывает и возвращает прогресс загрузки менеджеров.
	/// </summary>
	public float progress
	{
		get
		{
			return 0.4f;
		}
	}
	
	private List<IManager> _startSequence;

	private int managersCount = 2;

	#endregion

	#region Messages

	private void Awake()
	{
		advManager = GetComponent<AdvManager>();

		// формирование последовательности запуска компонентов
		_startSequence = new List<IManager>
		{
			advManager,
		};
	}

	#endregion

	public override void Initialize(Action callback)
	{
		StartCoroutine(InitializationCoroutine(callback));
	}

	private IEnumerator InitializationCoroutine(Action callback)
	{
		// для каждого компонента
		foreach (var manager in _startSequence)
		{
			// запустить процесс инициализации
			manager.Initialize(OnManagerReady);

			// ждём окончания инициализации
			while (manager.GetCurrentState() != ManagerStates.Initialized)
				yield return null;
		}

		// после запуска всех компонентов вызвать принаетый интерфейсом callback, 
		callback?.Invoke();

		// а также сменить своё состояние.
		_currentState = ManagerStates.Initialized;
	}

	/// <summary>
	/// Вызывается по окончании инициализации компонента.
	/// </summary>
	private void OnManagerReady()
	{
		managersCount--;
	}
}
