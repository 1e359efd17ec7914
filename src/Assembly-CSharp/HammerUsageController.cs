/*
 * On start, if the saved hammer use count is zero or less, it offers a rewarded hammer video. If
 * the saved watched flag is 1, it resets that flag instead.
 */
using UnityEngine;

public class HammerUsageController : MonoBehaviour
{
	private void Start()
	{
		this.CheckHammerUsageCount();
	}

	public void CheckHammerUsageCount()
	{
		if (SaveLoadManager.GetIntValue("using_hammer_count", 0) <= 0)
		{
			if (SaveLoadManager.GetIntValue("is_watch_hammer_ad", 0) != 1)
			{
				AdvManager.instance.ShowRewardBasedVideo(GameConstants.Hammer);
			}
			else
			{
				SaveLoadManager.SetIntValue("is_watch_hammer_ad", 0);
			}
		}
	}
}
