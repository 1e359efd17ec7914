using UnityEngine;
namespace Scene4Hall
{
    public class Scene4AdditionalHintRefresher : MonoBehaviour
    {
        private void Start()
        {
        }

        public void RefreshAdditionalButtonDelegate()
        {
        }
    }
}
