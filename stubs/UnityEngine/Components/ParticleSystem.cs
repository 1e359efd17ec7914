// Stand-in for UnityEngine's ParticleSystem component (Unity engine API): keeps whether it plays; nothing is drawn.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }
}
