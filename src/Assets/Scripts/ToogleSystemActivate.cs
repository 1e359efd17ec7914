using UnityEngine;

namespace Scene11Loft
{
public class ToogleSystemActivate : MonoBehaviour
{
    public GameObject startToogleGO;
    // Start is called before the first frame update
    void Start()
    {
        startToogleGO.SetActive(true);
    }

   
}
}
