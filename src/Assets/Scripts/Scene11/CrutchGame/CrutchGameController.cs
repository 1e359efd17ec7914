namespace Scene11Loft
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;

	public class CrutchGameController : MonoBehaviour
	{
		private string enteredNumbers;

		public string code;

		public bool buttonsBlocked;

		public GameObject switchGOOn;

		public GameObject switchGOOff;

		public GameObject backButton;

		public GameObject loftGO;

		public GameObject crutchGame;

		public Action onWin;

		public List<GameObject> buttons;

		/// <summary>
		/// Нажатие кнопок на клавиаутре (в методе напрямую)
		/// </summary>
		/// <param name="number">номер нажатой кнопки</param>
		public void EnterNumber(int number)
		{
		}

		private void OnEnable()
		{
		}

		private void OnDisable()
		{
		}

		/// <summary>
		/// Активировать интерактивность кнопок для нажатия пользователем
		/// </summary>
		public void ButtonsColliderActivate()
		{
		}

		/// <summary>
		/// Запретить действия на кнопках
		/// </summary>
		public void ButtonsColliderDeactivate()
		{
		}

		/// <summary>
		/// Проверка набранного кода
		/// </summary>
		public void CheckCode()
		{
		}

		/// <summary>
		/// Обновление отображаемых клавиш
		/// </summary>
		public void RefreshCode()
		{
		}

		private IEnumerator CorrectProcess()
		{
			yield break;
		}

		/// <summary>
		/// Останавливаем активную анимацию костыля на лофте
		/// </summary>
		public void StopCrutchAnimation()
		{
		}
	}
}
