/*
 * Generic module lifecycle: initialize with settings of type T, a hook after modules load, and a
 * per-frame update.
 */
namespace Ixmerel.Common.Interfaces
{
	public interface IModule<T>
	{
		void Initialize(T settings);
		void OnModulesLoaded();
		T GetSettings();
		void Update(float deltaTime);
	}
}
