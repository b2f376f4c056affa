// Stand-in for the EnumSelectionTool editor asset's EnumSelectionEnable attribute (marks an enum for its picker).
using System;

namespace EnumSelectionTool
{
    [AttributeUsage(AttributeTargets.Enum)]
    public class EnumSelectionEnableAttribute : Attribute
    {
        public string Category { get; set; }
    }
}
