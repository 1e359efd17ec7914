/*
 * One dial of the robot puzzle, showing a digit from 0 to 9 at 36 degrees per digit. Clicking it
 * asks RobotGameStateController to make this dial the wrench target. RotateLeft and RotateRight
 * change the digit and the target angle and play the wrench animation. Update eases the shown
 * angle toward the target at 90 degrees per second, and the controller's events switch the
 * collider and start random turns.
 */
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
        robotController = FindObjectOfType<RobotGameStateController>();
        wrenchAnim = wrench.GetComponent<Animation>();
        // Example: digit 3 starts at 108 degrees, with no easing.
        currentAngle = targetAngle = currentNumber * 36;
        robotController.SwitchOffOther += DeactivateCollider;
        robotController.SwitchOnOther += ActivateCollider;
        robotController.RandomRotation += RotateRandom;
    }

    public void OnMouseDown()
    {
        TooglePressLogic();
    }

    public void TooglePressLogic()
    {
        robotController.SwitchWrenchTarget(gameObject);
    }

    void Update()
    {
        currentAngle = Mathf.MoveTowards(currentAngle, targetAngle, 90 * Time.deltaTime);
        transform.localRotation = Quaternion.Euler(0, 0, -currentAngle);
    }

    public void RotateLeft()
    {
        // Adding 9 mod 10 steps back one digit with wrap, so 0 becomes 9. The target drops to -36,
        // so the dial turns back instead of spinning forward.
        currentNumber = (currentNumber + 9) % 10;
        targetAngle -= 36;
        wrenchAnim.Play();
    }

    public void RotateRight()
    {
        currentNumber = (currentNumber + 1) % 10;
        targetAngle += 36;
        wrenchAnim.Play();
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
            // The delay in seconds is the remaining angle plus 500. After it, the target becomes
            // the new digit times 36, and the dial eases there from wherever it is.
            yield return new WaitForSeconds(Mathf.Abs(targetAngle - currentAngle) + 500);
            currentNumber = UnityEngine.Random.Range(0, 10);
            targetAngle = currentNumber * 36;
        }
    }
}
}
