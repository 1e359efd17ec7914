// Stand-in for UnityEngine's Input (Unity engine API), for running the game's scripts outside Unity.
// The host sets mousePosition (and tilts the gyro through Input.gyro.attitude).
namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }

        public static bool multiTouchEnabled { get; set; } = true;

        public static Gyroscope gyro { get; private set; } = new Gyroscope();

        internal static void Reset()
        {
            mousePosition = Vector3.zero;
            multiTouchEnabled = true;
            gyro = new Gyroscope();
        }
    }
}
