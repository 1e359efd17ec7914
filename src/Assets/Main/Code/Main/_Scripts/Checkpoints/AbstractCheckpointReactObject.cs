using UnityEngine;

public abstract class AbstractCheckpointReactObject : MonoBehaviour
{
	#region Fields

	/// <summary>
	/// Определяет, был ли инициализирован объект.
	/// </summary>
	private bool isInit = false;

	/// <summary>
	/// Ключ для связи состояния объекта с чекпойнтом.
	/// </summary>
	[SerializeField]
	public string key;

	/// <summary>
	/// Реакция объекта на чекпойнт.
	/// </summary>
	[SerializeField]
	protected CheckpointReactType reaction;

	/// <summary>
	/// Время, когда происходит проверка.
	/// </summary>
	[SerializeField]
	protected CheckpointCheckTime whenCheck;

	#endregion
	#region Methods
	public abstract void Release(); // освобождение
	
	/// <summary>
	/// Проверяет, подписан ли объект на глобальный/локальный чекпойнт с определённым ключом и меняет состояние.
	/// </summary>
	/// <param name="key">Ключ проверки.</param>
	/// <param name="value">Проверяемое значение.</param>
	protected virtual void CheckpointChanged(string key, bool value)
	{
		if ((this.key == key) && ((whenCheck == CheckpointCheckTime.ONCHANGE) || (whenCheck == CheckpointCheckTime.ALWAYS)))
		{
			React(value);
		}
	}

	/// <summary>
	/// Изменяет состояние объекта в зависимости от значения чекпойнта.
	/// </summary>
	/// <param name="value">Значение ключа статуса.</param>
	protected virtual void React(bool value)
	{
		if (reaction == CheckpointReactType.ENABLE)
		{
			if (value) gameObject.SetActive(true);
			else gameObject.SetActive(false);
		}
		else
		{
			if (!value) gameObject.SetActive(true);
			else gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Проверяет состояние объекта.
	/// </summary>
	protected abstract void Check();

	/// <summary>
	/// Инициализация.
	/// </summary>
	protected abstract void OnInit();
	/// <summary>
	/// Инициализация чекпойнтов.
	/// </summary>
	public virtual void Init()
	{
		if (isInit) return;
		isInit = true;
		OnInit();
	}

	#endregion
}
