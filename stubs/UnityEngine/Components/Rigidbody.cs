// Stand-in for UnityEngine's Rigidbody component (Unity engine API): a marker; there is no physics here.
namespace UnityEngine
{
    public sealed class Rigidbody : Component
    {
    }
}
