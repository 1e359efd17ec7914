// Stand-in for UnityEngine's Gyroscope (Unity engine API): the attitude is what the host sets.
namespace UnityEngine
{
    public sealed class Gyroscope
    {
        // Settable so that a host can tilt the device.
        public Quaternion attitude { get; set; } = new Quaternion(0f, 0f, 0f, 1f);
    }
}
