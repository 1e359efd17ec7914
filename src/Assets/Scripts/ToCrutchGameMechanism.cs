using UnityEngine;

namespace Scene11Loft
{
public class ToCrutchGameMechanism : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        CrutchGameController controller = FindObjectOfType<CrutchGameController>(true);
        controller.loftGO.SetActive(false);
        controller.crutchGame.SetActive(true);
        controller.backButton.SetActive(true);
    }
}
}
