namespace Ixmerel.Common.Interfaces
{
    /// <summary>
    /// Attribution module that starts the configured attribution adaptors.
    /// </summary>
    public interface IAttributionManager : IModule<IAttributionSettings>
    {
    }
}
