// Stand-in for the EnumSelectionTool asset's EnumSelection: an enum member chosen in the inspector, kept as type and member names.
using System;
using System.Linq;

namespace EnumSelectionTool
{
    [Serializable]
    public class EnumSelection
    {
        public string EnumType;

        public string Value;

        Type Find() => string.IsNullOrEmpty(EnumType) ? null : AppDomain.CurrentDomain.GetAssemblies()
            .Select(a => a.GetType(EnumType)).FirstOrDefault(t => t != null && t.IsEnum);

        public bool CanParse() => Find() is Type type && Enum.IsDefined(type, Value ?? "");

        public Enum GetEnum() => (Enum)Enum.Parse(Find(), Value);
    }
}
