using UnityEngine;

namespace Scene11Loft
{
public class ToCrutchGameMechanism : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }
}
}
