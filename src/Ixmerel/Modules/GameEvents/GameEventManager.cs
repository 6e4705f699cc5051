using System.Collections.Generic;
using Ixmerel.Common.Interfaces;
using UnityEngine;

namespace Ixmerel.Modules.GameEvents
{
    /// <summary>
    /// Routes each supported event type to its subscribers.
    /// </summary>
    public class GameEventManager : IGameEventManager
    {
        #region Variables

        private IGameEventSettings settings;

        private readonly Dictionary<GameEventType, OnGameEventSent> listeners = new Dictionary<GameEventType, OnGameEventSent>();

        #endregion

        public void Initialize(IGameEventSettings settings)
        {
            Debug.Log("[TRACK] GameEventManager Initialize");

            this.settings = settings;

            foreach (var eventType in settings.GetSupportedEvents())
                listeners[eventType] = null;
        }

        public void OnModulesLoaded()
        {
        }

        public void Update(float deltaTime)
        {
        }

        public IGameEventSettings GetSettings()
        {
            return settings;
        }

        public void SubscribeGameEvent(GameEventType eventType, OnGameEventSent callback)
        {
            if (!listeners.ContainsKey(eventType))
            {
                Debug.LogError($"[GAMEEVENT] {eventType} is not a supported event");
                return;
            }

            listeners[eventType] += callback;
        }

        public void UnsubscribeGameEvent(GameEventType eventType, OnGameEventSent callback)
        {
            if (listeners.ContainsKey(eventType))
                listeners[eventType] -= callback;
        }

        public void DispatchGameEvent(GameEventType eventType, string[] eventData = null)
        {
            if (listeners.TryGetValue(eventType, out var callbacks) && callbacks != null)
                callbacks(eventData);
        }
    }
}
