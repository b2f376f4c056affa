// Stand-in for Zenject's [InjectOptional]: a property a DiContainer fills when its type is bound, and leaves alone otherwise.
using System;

namespace Zenject
{
    [AttributeUsage(AttributeTargets.Property)]
    public class InjectOptionalAttribute : Attribute
    {
    }
}
