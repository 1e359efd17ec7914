/*
 * Runs the robot puzzle by comparing each toggle's current number with the correct number at the
 * same index. On a full match it calls SwitchOffOther, lights the green light, waits a second,
 * fires onWin and shows the loft. It also moves the wrench marker from the active toggle to a new
 * target, calling SwitchOffOther before the move and SwitchOnOther after it.
 */
namespace Scene11Loft
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;

	public class RobotGameStateController : MonoBehaviour
	{
		public ToogleStateDelegate SwitchOffOther;

		public ToogleStateDelegate SwitchOnOther;

		public ToogleStateDelegate RandomRotation;

		public List<ToggleButton> toggleList;

		public List<int> correctNumbers;

		public GameObject greenLight;

		public GameObject activeToogle;

		public GameObject Loft;

		public Action onWin;

		/// <summary>
		/// Проверка правильности выбора числа на переключателе
		/// </summary>
		public void CheckState()
		{
			// correctNumbers needs at least as many entries as toggleList, and any single mismatch
			// ends the check with no effect.
			for (int i = 0; i < toggleList.Count; i++)
			{
				if (toggleList[i].currentNumber != correctNumbers[i])
					return;
			}
			StartCoroutine(CorrectProcess());
		}

		private IEnumerator CorrectProcess()
		{
			SwitchOffOther();
			greenLight.SetActive(true);
			yield return new WaitForSeconds(1f);
			onWin?.Invoke();
			Loft.SetActive(true);
		}

		/// <summary>
		/// Выбор текущего активного элемента
		/// </summary>
		/// <param name="target">Переключатель, которому присваиваем статус активного</param>
		public void SwitchWrenchTarget(GameObject target)
		{
			StartCoroutine(SwitchingWrenchProcess(target));
		}

		private IEnumerator SwitchingWrenchProcess(GameObject target)
		{
			SwitchOffOther();
			activeToogle.GetComponent<ToggleButton>().wrench.SetActive(false);
			activeToogle = target;
			target.GetComponent<ToggleButton>().wrench.SetActive(true);
			// SwitchOnOther is called only after this half-second pause.
			yield return new WaitForSeconds(0.5f);
			SwitchOnOther();
		}

		public delegate void ToogleStateDelegate();
	}
}
