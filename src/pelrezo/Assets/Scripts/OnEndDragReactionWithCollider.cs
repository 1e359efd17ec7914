using UnityEngine;

public class OnEndDragReactionWithCollider : MonoBehaviour
{
}
