/*
 * Only exposes one public GameObject reference and has no behaviour.
 */
using UnityEngine;

public class MatchesAppearingAnimation : MonoBehaviour
{
	public GameObject auxiliaryObject;
}
