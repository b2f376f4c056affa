// Stand-in for the EnumSelectionTool asset's attributes: enums offered under a category, and fields choosing from one.
using System;

namespace EnumSelectionTool
{
    [AttributeUsage(AttributeTargets.Enum)]
    public class EnumSelectionEnableAttribute : Attribute
    {
        public string Category { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class EnumSelectionOptionAttribute : Attribute
    {
        public string Category { get; set; }
    }
}
