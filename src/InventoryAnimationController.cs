/*
 * Switches the inventory between opened and closed: each call plays the matching clip on
 * inventoryObject's Animation and leaves only the field for the opposite action active.
 */
using UnityEngine;

public class InventoryAnimationController : MonoBehaviour
{
    public static InventoryAnimationController Instance;

    public GameObject inventoryObject;
    public GameObject openInvField;
    public GameObject closeInvField;
    public bool invOpened;
    private Animation anim;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // anim is set here, so calling Open or Close before Start runs finds it unset.
        anim = inventoryObject.GetComponent<Animation>();
    }

    public void OpenInventory()
    {
        invOpened = true;
        anim.Play("OpenInventory");
        openInvField.SetActive(false);
        closeInvField.SetActive(true);
    }

    public void CloseInventory()
    {
        invOpened = false;
        anim.Play("CloseInventory");
        openInvField.SetActive(true);
        closeInvField.SetActive(false);
    }
}
