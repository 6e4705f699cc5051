// Stand-in for Zenject (dependency injection): a container that binds instances under their
// type and interfaces, scriptable-object installers, and the scene context that runs them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zenject
{
    public class DiContainer
    {
        private readonly Dictionary<Type, object> bindings = new Dictionary<Type, object>();

        public ConcreteBinder<T> BindInterfacesAndSelfTo<T>()
        {
            var types = new List<Type>(typeof(T).GetInterfaces()) { typeof(T) };
            return new ConcreteBinder<T>(this, types);
        }

        public T Resolve<T>()
        {
            if (bindings.TryGetValue(typeof(T), out var instance)) return (T)instance;
            throw new ZenjectException("Unable to resolve '" + typeof(T).Name + "'");
        }

        internal void Bind(List<Type> types, object instance)
        {
            // A later binding of a type replaces the earlier one here, whereas Zenject keeps both
            // and Resolve then throws for multiple matches.
            foreach (var type in types) bindings[type] = instance;
        }
    }

    public class ConcreteBinder<T>
    {
        private readonly DiContainer container;
        private readonly List<Type> types;

        internal ConcreteBinder(DiContainer container, List<Type> types)
        {
            this.container = container;
            this.types = types;
        }

        public ConcreteBinder<T> FromInstance(T instance)
        {
            container.Bind(types, instance);
            return this;
        }

        public void AsSingle() { }
    }

    public class ZenjectException : Exception
    {
        public ZenjectException(string message) : base(message) { }
    }

    public abstract class ScriptableObjectInstaller : ScriptableObject
    {
        public DiContainer Container { get; set; }

        public abstract void InstallBindings();
    }

    public abstract class ScriptableObjectInstaller<TDerived> : ScriptableObjectInstaller where TDerived : ScriptableObjectInstaller<TDerived> { }

    public class SceneContext : MonoBehaviour
    {
        public List<ScriptableObjectInstaller> ScriptableObjectInstallers = new List<ScriptableObjectInstaller>();

        public DiContainer Container { get; private set; }

        private void Awake()
        {
            Container = new DiContainer();
            foreach (var installer in ScriptableObjectInstallers)
            {
                installer.Container = Container;
                installer.InstallBindings();
            }
        }
    }
}
