/*
 * Animates a clickable lever in one coroutine. It swings the arm toward maxZAngle and snaps it
 * back to zero rotation. After 2.5 seconds it activates the exit object and disables the collider,
 * which ends further clicks, then briefly swings the other way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
public class LeverArmController : MonoBehaviour
{
	private void Awake()
	{
		this.collider2d = base.GetComponent<Collider2D>();
	}

	private void OnMouseDown()
	{
		// Stops the running animation so two coroutines never drive the same rotation.
		if (this.stickAnimCoroutine != null)
		{
			base.StopCoroutine(this.stickAnimCoroutine);
		}
		this.stickAnimCoroutine = base.StartCoroutine(this.LeverArmAnimationCoroutine());
	}

	private IEnumerator LeverArmAnimationCoroutine()
	{
		Vector3 rotationZ = Vector3.zero;
		// The Lerp only approaches its target, so the loop stops at 99% of the angle. For 30
		// degrees, z = sin(14.85°) ≈ 0.256.
		float maxZ = Mathf.Abs(Quaternion.AngleAxis(this.maxZAngle * 0.99f, Vector3.forward).z);
		bool swinging = true;
		while (swinging)
		{
			base.transform.localRotation = Quaternion.Lerp(base.transform.localRotation, Quaternion.AngleAxis(this.maxZAngle, Vector3.forward), 20f * Time.deltaTime);
			if (base.transform.localRotation.z > maxZ || base.transform.localRotation.z < -maxZ)
			{
				base.transform.localRotation = Quaternion.Euler(rotationZ);
				swinging = false;
			}
			yield return null;
		}
		yield return new WaitForSeconds(2.5f);
		this.exitObject.SetActive(true);
		this.collider2d.enabled = false;
		swinging = true;
		while (swinging)
		{
			base.transform.localRotation = Quaternion.Lerp(base.transform.localRotation, Quaternion.AngleAxis(-this.maxZAngle, Vector3.forward), 20f * Time.deltaTime);
			// rotationZ is zero, so both bounds are 0 and the loop ends on the first frame z is
			// nonzero.
			if (base.transform.localRotation.z > -rotationZ.z / 100f || base.transform.localRotation.z < rotationZ.z / 100f)
			{
				base.transform.localRotation = Quaternion.Euler(rotationZ);
				swinging = false;
			}
			yield return null;
		}
		yield break;
	}

	private Collider2D collider2d;

	private ChemicalMachine machine;

	[SerializeField]
	private float maxZAngle;

	[SerializeField]
	private GameObject exitObject;

	private Coroutine stickAnimCoroutine;
}
