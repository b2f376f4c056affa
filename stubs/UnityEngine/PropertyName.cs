// Stand-in for Unity's UnityEngine.PropertyName: a name compared by value.
namespace UnityEngine
{
    public struct PropertyName
    {
        private readonly string name;

        public PropertyName(string name) { this.name = name; }

        public static implicit operator PropertyName(string name) => new PropertyName(name);

        public override string ToString() => name;
    }
}
