/*
 * Keeps one play-mode GameController in the static Instance and subscribes it to Ixmerel game
 * events. It also runs in edit mode, but each lifecycle method checks Application.isPlaying, so
 * editor instances neither claim Instance nor subscribe. The handlers added in Start are removed
 * in OnDestroy.
 */
using System;
using Ixmerel.Common;
using Ixmerel.Common.Interfaces;
using UnityEngine;

[ExecuteInEditMode]
public class GameController : MonoBehaviour
{
	private void Awake()
	{
		if (Application.isPlaying)
		{
			if (GameController.Instance == null)
			{
				GameController.Instance = this;
				return;
			}
			// A later duplicate destroys its whole GameObject.
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void Start()
	{
		if (Application.isPlaying)
		{
			IxmerelGameManager.Instance.GameEventManager.SubscribeGameEvent(GameEventType.OnLevelProgress, this.OnLevelProgressed);
			IxmerelGameManager.Instance.GameEventManager.SubscribeGameEvent(GameEventType.OnCoreGameEvent, this.OnCoreGameEvent);
		}
	}

	private void OnDestroy()
	{
		if (Application.isPlaying)
		{
			IxmerelGameManager.Instance.GameEventManager.UnsubscribeGameEvent(GameEventType.OnLevelProgress, this.OnLevelProgressed);
			IxmerelGameManager.Instance.GameEventManager.UnsubscribeGameEvent(GameEventType.OnCoreGameEvent, this.OnCoreGameEvent);
		}
	}

	private void Update()
	{
	}

	private void OnCoreGameEvent(string[] eventData)
	{
		// eventData[0] must hold an integer, which is cast to CoreGameEvents, e.g. "1" gives
		// SampleEventB; int.Parse throws on non-numeric text.
		GameController.CoreGameEvents coreGameEvents = (GameController.CoreGameEvents)int.Parse(eventData[0]);
		if (coreGameEvents == GameController.CoreGameEvents.SampleEventA)
		{
		}
	}

	private void OnLevelProgressed(string[] eventData)
	{
		Debug.Log("Level Progression Event Fired.");
	}

	private void OnWatchRewardedAd(string context)
	{
		Debug.Log("Rewarded Ad Watched.");
	}

	public static GameController Instance;

	public enum CoreGameEvents
	{
		SampleEventA,
		SampleEventB
	}
}
