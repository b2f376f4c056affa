// Stand-in for Zenject's [Inject]: marks the fields, properties and methods a DiContainer fills.
using System;

namespace Zenject
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Constructor)]
    public class InjectAttribute : Attribute
    {
    }
}
