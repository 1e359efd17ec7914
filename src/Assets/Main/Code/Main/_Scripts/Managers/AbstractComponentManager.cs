using System;
using UnityEngine;

public abstract class AbstractComponentManager : MonoBehaviour, IManager
{
	#region Fields

	/// <summary>
	/// Текущее состояние менеджера.
	/// </summary>
	protected ManagerStates _currentState;

	#endregion

	#region Methods

	/// <summary>
	/// Возвращает <see cref="ManagerStates"/>менеджера.
	/// </summary>
	/// <returns>Состояние менеджера.</returns>
	public ManagerStates GetCurrentState()
	{
		return this._currentState;
	}

	/// <summary>
	/// Инициализирует менеджер.
	/// </summary>
	/// <param name="callback">Метод, который вызывается после завершения инициализации менеджера.</param>
	public abstract void Initialize(Action callback);

	#endregion
}
