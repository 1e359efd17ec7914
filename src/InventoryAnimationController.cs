using UnityEngine;

public class InventoryAnimationController : MonoBehaviour
{
    public static InventoryAnimationController Instance;

    public GameObject inventoryObject;
    public GameObject openInvField;
    public GameObject closeInvField;
    public bool invOpened;
    private Animation anim;

    private void Awake(){}

    private void Start(){}

    public void OpenInventory(){}

    public void CloseInventory(){}
}
