/*
 * Settings contract that supplies the attribution adaptors as an array.
 */
using Ixmerel.Common.Classes.AttributionManagemet;

namespace Ixmerel.Common.Interfaces
{
    public interface IAttributionSettings
    {
        AttributionAdaptor[] GetAttributionAdaptors();
    } 
}
