using System.Collections;
using UnityEngine;

namespace Scene11Loft
{
public class ToggleButton : MonoBehaviour
{
    private bool wrenchActive = false;

    float currentAngle;

    float targetAngle;
    
    Animation wrenchAnim;

    public GameObject wrench;

    public int currentNumber;

    private RobotGameStateController robotController;

    // Start is called before the first frame update
    void Start()
    {
    }

    public void OnMouseDown()
    {
    }

    public void TooglePressLogic()
    {
    }

    void Update()
    {
    }

    public void RotateLeft()
    {
    }

    public void RotateRight()
    {
    }

    public void ActivateCollider()
    {
        GetComponent<BoxCollider>().enabled = true;
    }

    public void DeactivateCollider()
    {
        GetComponent<BoxCollider>().enabled = false;
    }

    public void RotateRandom()
    {
        StartCoroutine(Random());

        IEnumerator Random()
        {
            yield return new WaitForSeconds(Mathf.Abs(targetAngle - currentAngle) + 500);
            currentNumber = UnityEngine.Random.Range(0, 9);
            targetAngle = currentNumber * 36;
        }
    }
}
}
