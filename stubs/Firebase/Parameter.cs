// Stand-in for the Firebase Unity SDK's Firebase.Analytics.Parameter: a name and its value.
namespace Firebase.Analytics
{
    public class Parameter
    {
        public Parameter(string name, string value) { Name = name; Value = value; }
        public Parameter(string name, long value) { Name = name; Value = value; }
        public Parameter(string name, double value) { Name = name; Value = value; }

        public string Name { get; }
        public object Value { get; }

        public override string ToString() => $"{Name}={Value}";
    }
}
