// Stand-in for Zenject's DiContainer: contract types bound to providers, resolved and injected by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Zenject
{
    public class DiContainer
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        readonly DiContainer parent;
        readonly List<ConcreteBinder> bindings = new List<ConcreteBinder>();

        public DiContainer()
        {
        }

        public DiContainer(DiContainer parent)
        {
            this.parent = parent;
        }

        public ConcreteBinder Bind<TContract>() => Add(new ConcreteBinder(this, new[] { typeof(TContract) }, typeof(TContract)));

        public ConcreteBinder BindInterfacesTo<T>() => Add(new ConcreteBinder(this, typeof(T).GetInterfaces(), typeof(T)));

        ConcreteBinder Add(ConcreteBinder binder)
        {
            bindings.Add(binder);
            return binder;
        }

        public T Resolve<T>() => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            if (type == typeof(DiContainer)) return this;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>))
            {
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type.GetGenericArguments()[0]));
                foreach (var item in ResolveAll(type.GetGenericArguments()[0])) list.Add(item);
                return list;
            }
            var matches = bindings.Where(b => b.Contracts.Contains(type)).ToList();
            if (matches.Count == 0)
            {
                if (parent != null) return parent.Resolve(type);
                throw new InvalidOperationException($"Unable to resolve {type}");
            }
            if (matches.Count > 1) throw new InvalidOperationException($"Found multiple matches when only one was expected for {type}");
            return matches[0].Get();
        }

        public List<object> ResolveAll(Type type)
        {
            var all = bindings.Where(b => b.Contracts.Contains(type)).Select(b => b.Get()).ToList();
            if (parent != null) all.AddRange(parent.ResolveAll(type));
            return all;
        }

        bool HasBinding(Type type) => bindings.Any(b => b.Contracts.Contains(type)) || parent != null && parent.HasBinding(type);

        /// <summary>
        /// Takes the constructor with the fewest parameters even when another is marked [Inject],
        /// unlike Zenject, which builds through a constructor marked [Inject].
        /// </summary>
        public object Instantiate(Type type)
        {
            var constructor = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .OrderBy(c => c.GetParameters().Length).First();
            var instance = constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
            Inject(instance);
            return instance;
        }

        public void Inject(object instance)
        {
            var types = new List<Type>();
            for (var t = instance.GetType(); t != null; t = t.BaseType) types.Insert(0, t);
            foreach (var t in types)
            {
                foreach (var f in t.GetFields(Members).Where(m => m.IsDefined(typeof(InjectAttribute))))
                    f.SetValue(instance, Resolve(f.FieldType));
                foreach (var p in t.GetProperties(Members).Where(m => m.IsDefined(typeof(InjectAttribute))))
                    p.SetValue(instance, Resolve(p.PropertyType));
                foreach (var p in t.GetProperties(Members).Where(m => m.IsDefined(typeof(InjectOptionalAttribute)) && HasBinding(m.PropertyType)))
                    p.SetValue(instance, Resolve(p.PropertyType));
            }
            foreach (var t in types)
                foreach (var m in t.GetMethods(Members).Where(m => m.IsDefined(typeof(InjectAttribute))))
                    m.Invoke(instance, m.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
        }

        public void ResolveRoots()
        {
            foreach (var binder in bindings.Where(b => b.IsNonLazy)) binder.Get();
        }
    }
}
