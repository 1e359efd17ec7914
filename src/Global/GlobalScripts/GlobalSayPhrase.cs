/*
 * Holds a static Instance for other classes to reach and forwards SayPhrase calls to its Script
 * member.
 */
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace GlobalScripts
{
    public partial class GlobalSayPhrase : MonoBehaviour
    {
        public static GlobalSayPhrase Instance;

        private void Awake()
        {
            #region SingletoneScript

            // Instance is taken when empty, or when FindObjectOfType finds a different
            // GlobalSayPhrase.
            var globalSayPhrase = FindObjectOfType<GlobalSayPhrase>();
            if (Instance == null)
            {
                Instance = this;
            }
            else if (globalSayPhrase != this)
            {
                Instance = this;
            }

            #endregion
        }

        /// <summary>
        /// Script must be assigned before this runs.
        /// </summary>
        public void SayPhrase(string key)
        {
            Script.SayPhrase(key);
        }
    }
}
