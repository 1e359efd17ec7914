using GlobalScripts;
using UnityEngine;

namespace Scene8ChidrensRoom
{
    public class ToGameInfoSender : MonoBehaviour
    {
        [SerializeField]
        private GameObject dollsGameController;
        [SerializeField]
        private GameObject dollsScreen;
        private void Start()
        {
            SendInfo();
        }
        public void SendInfo()
        {
            dollsGameController.SetActive(true);

            if (GameData.ToDollsScreenLVL3)
            {
                dollsScreen.SetActive(false);
            }
            // Because the flags are cleared after the check, each one affects only a single
            // SendInfo call.
            GameData.ToDollsScreenLVL2 = false;
            GameData.ToDollsScreenLVL3 = false;
        }
    }

}
