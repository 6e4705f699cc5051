/*
 * Settings contract that lists which GameEventType values the event module supports.
 */
using System.Collections.Generic;

namespace Ixmerel.Common.Interfaces
{
	public interface IGameEventSettings
	{
		List<GameEventType> GetSupportedEvents();
	}
}
