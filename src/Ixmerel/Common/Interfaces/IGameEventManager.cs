namespace Ixmerel.Common.Interfaces
{
	public enum GameEventType
	{
		/// <summary>
		/// None is the default value and stands for no event.
		/// </summary>
		None,

		// Common Events
		OnInventoryUpdated,
		OnNewChallange,
		OnRankingsUpdated,
		OnNewGift,
		OnShopUpdated,

		// Level Events
		OnLevelProgress,
		OnLevelPassed,
		OnLevelFailed,
		OnLevelStarted,

		OnProgressionCurrencyEarned,
		OnRewardCollected,

		// Retry Events
		OnRetryAccepted,
		OnRetryRejected,

		// Reward Multiplier 
		OnRewardMultiplyAccepted,
		OnRewardMultiplyRejected,

		OnCoreGameEvent
	}

	// OnEvent to notify Subscribers
	public delegate void OnGameEventSent(string[] eventData);

	/// <summary>
	/// Publish and subscribe hub that routes events by type.
	/// </summary>
	public interface IGameEventManager : IModule<IGameEventSettings>
	{
		void SubscribeGameEvent(GameEventType eventType, OnGameEventSent callback);
		void UnsubscribeGameEvent(GameEventType eventType, OnGameEventSent callback);

		// Event can have optional data 
		void DispatchGameEvent(GameEventType eventType, string[] eventData = null);
	}
}
