// Stand-in for UnityEngine's Resources (Unity engine API), for running the game's scripts outside Unity.
// Load returns what the host registered with EngineHost.RegisterResource.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path) => assets.TryGetValue(path, out Object asset) && !Object.IsNull(asset) ? asset : null;

        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }
}
