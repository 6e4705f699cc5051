/*
 * Settings contract that supplies the analytics adaptors as an array.
 */
using Ixmerel.Common.Classes.AnalyticsManagemet;

namespace Ixmerel.Common.Interfaces
{
	public interface IAnalyticsSettings
	{
		AnalyticsAdaptor[] GetAnalyticsAdaptors();
	}
}
