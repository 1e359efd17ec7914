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
			ButtonsColliderDeactivate();
			enteredNumbers += number;
			if (enteredNumbers.Length >= code.Length)
				CheckCode();
		}

		private void OnEnable()
		{
			RefreshCode();
			ButtonsColliderActivate();
		}

		private void OnDisable()
		{
			StopCrutchAnimation();
		}

		/// <summary>
		/// Активировать интерактивность кнопок для нажатия пользователем
		/// </summary>
		public void ButtonsColliderActivate()
		{
			if (buttonsBlocked)
				return;
			buttons.ForEach(x => x.GetComponent<Collider>().enabled = true);
		}

		/// <summary>
		/// Запретить действия на кнопках
		/// </summary>
		public void ButtonsColliderDeactivate()
		{
			buttons.ForEach(x => x.GetComponent<Collider>().enabled = false);
		}

		/// <summary>
		/// Проверка набранного кода
		/// </summary>
		public void CheckCode()
		{
			if (enteredNumbers == code)
				StartCoroutine(CorrectProcess());
			else
				RefreshCode();
		}

		/// <summary>
		/// Обновление отображаемых клавиш
		/// </summary>
		public void RefreshCode()
		{
			enteredNumbers = string.Empty;
		}

		private IEnumerator CorrectProcess()
		{
			buttonsBlocked = true;
			yield return new WaitForSeconds(2.5f);
			switchGOOff.SetActive(false);
			switchGOOn.SetActive(true);
			backButton.SetActive(false);
			onWin?.Invoke();
			loftGO.SetActive(true);
			crutchGame.SetActive(false);
		}

		/// <summary>
		/// Останавливаем активную анимацию костыля на лофте
		/// </summary>
		public void StopCrutchAnimation()
		{
			Array.Find(FindObjectsOfType<Animation>(true), x => x.name == "CrutchLoft").Stop();
		}
	}
}
