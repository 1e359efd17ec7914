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
		}

		private IEnumerator CorrectProcess()
		{
			yield break;
		}

		/// <summary>
		/// Выбор текущего активного элемента
		/// </summary>
		/// <param name="target">Переключатель, которому присваиваем статус активного</param>
		public void SwitchWrenchTarget(GameObject target)
		{
		}

		private IEnumerator SwitchingWrenchProcess(GameObject target)
		{
			yield break;
		}

		public delegate void ToogleStateDelegate();
	}
}
