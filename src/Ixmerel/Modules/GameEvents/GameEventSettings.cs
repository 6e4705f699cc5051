using System.Collections.Generic;
using Ixmerel.Common.Interfaces;
using UnityEngine;

namespace Ixmerel.Modules.GameEvents
{
    [System.Serializable]
    public class GameEventSettings : IGameEventSettings
    {
        [SerializeField] private List<GameEventType> supportedEvents;

        public List<GameEventType> GetSupportedEvents()
        {
            return supportedEvents;
        }
    }
}
