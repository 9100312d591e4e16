/*
 * Scene component that exposes inspector-set feature switches for rewards, ads, VIP and A/B
 * testing as read-only properties. Awake stores the component in the static Instance, so readers
 * must run after that Awake.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour
{
	#region REVIVE
	[SerializeField] private bool reviveEnabled = true;
	public bool ReviveEnabled => reviveEnabled;
	#endregion

	#region LEVEL_OVER_REWARD
	[SerializeField] private bool levelOverRewardEnabled = true;
	public bool LevelOverRewardEnabled => levelOverRewardEnabled;
	#endregion

	#region AD
	[SerializeField] private bool bannerEnabled = true;
	public bool BannerEnabled => bannerEnabled;

	[SerializeField] private bool interstitialEnabled = true;
	public bool InterstitialEnabled => interstitialEnabled;

	[SerializeField] private bool rewardedEnabled = true;
	public bool RewardedEnabled => rewardedEnabled;
	#endregion

	#region VIP_REMINDER
	[SerializeField] private bool vipReminderEnabled = true;
	public bool VipReminderEnabled => vipReminderEnabled;
	#endregion

	#region NO_ADS
	[SerializeField] private bool noAdsEnabled = true;
	public bool NoAdsEnabled => noAdsEnabled;
	#endregion

	#region USER_RETURN
	[SerializeField] private bool userReturnIntersitital = true;
	public bool UserReturnIntersitital => userReturnIntersitital;
	#endregion

	#region VIP
	[SerializeField] private bool vipModeEnabled = true;
	public bool VipModeEnabled => vipModeEnabled;
	#endregion

	#region BANNER_BACK
	[SerializeField] private bool bannerBackEnabled = true;
	public bool BannerBackEnabled => bannerBackEnabled;
	#endregion

	#region AB_TESTING
	[SerializeField] private bool abTesting = true;
	public bool ABTesting => abTesting;
	/// <summary>
	/// Default 0.05, exposed unchanged through GroupChance.
	/// </summary>
	[SerializeField] private float groupChance = 0.05f;
	public float GroupChance => groupChance;
	#endregion

	/// <summary>
	/// The private setter means only Awake assigns it.
	/// </summary>
	public static GameSettings Instance { get; private set; }
	
	void Awake ()
	{
		// A later GameSettings replaces this one in Instance. Before any Awake runs, Instance is
		// null.
		Instance = this;
	}
}
