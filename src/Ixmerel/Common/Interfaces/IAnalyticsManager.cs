/*
 * Analytics module contract configured by IAnalyticsSettings. It reports per-adaptor readiness
 * through a public event and also through explicit subscribe, unsubscribe and callback methods.
 */
using Ixmerel.Common.Classes.AnalyticsManagemet;

namespace Ixmerel.Common.Interfaces
{
	public delegate void OnAdaptorReady(string adaptor, bool success);

	public interface IAnalyticsManager : IModule<IAnalyticsSettings>
	{
		event OnAdaptorReady adaptorReadyListeners;
		void SubscribeOnAdaptorReady(OnAdaptorReady callback);
		void UnsubscribeOnAdaptorReady(OnAdaptorReady callback);
		void CallbackOnAdaptorReady(string adaptor, bool success);
	}
}
