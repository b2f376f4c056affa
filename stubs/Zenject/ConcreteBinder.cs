// Stand-in for Zenject's fluent binders: where a bound contract's object comes from, and whether it is cached.
using System;

namespace Zenject
{
    /// <summary>
    /// Chained calls set how Get makes a bound object and whether it keeps one;
    /// FromSubContainerResolve here only returns this binder, unlike Zenject, whose returned binder
    /// is the one that offers ByMethod.
    /// </summary>
    public class ConcreteBinder
    {
        readonly DiContainer container;
        Type concreteType;
        Func<object> create;
        bool cached;
        bool made;
        object instance;

        internal ConcreteBinder(DiContainer container, Type[] contracts, Type concreteType)
        {
            this.container = container;
            Contracts = contracts;
            this.concreteType = concreteType;
            create = () => container.Instantiate(this.concreteType);
        }

        internal Type[] Contracts { get; }

        internal bool IsNonLazy { get; private set; }

        public ConcreteBinder To<TConcrete>()
        {
            concreteType = typeof(TConcrete);
            return this;
        }

        public ConcreteBinder FromInstance(object value)
        {
            create = () => value;
            return this;
        }

        public ConcreteBinder FromComponentInHierarchy()
        {
            create = () => UnityEngine.Object.FindObjectOfType(concreteType);
            return this;
        }

        public ConcreteBinder FromSubContainerResolve() => this;

        public ConcreteBinder ByMethod(Action<DiContainer> installMethod)
        {
            create = () =>
            {
                var subContainer = new DiContainer(container);
                installMethod(subContainer);
                return subContainer.Resolve(Contracts[0]);
            };
            return this;
        }

        public ConcreteBinder AsCached()
        {
            cached = true;
            return this;
        }

        public ConcreteBinder AsTransient()
        {
            cached = false;
            return this;
        }

        public ConcreteBinder NonLazy()
        {
            IsNonLazy = true;
            return this;
        }

        internal object Get()
        {
            if (!cached) return create();
            if (!made)
            {
                instance = create();
                made = true;
            }
            return instance;
        }
    }
}
