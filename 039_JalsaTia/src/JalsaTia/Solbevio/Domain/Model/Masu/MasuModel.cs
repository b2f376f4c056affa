/*
 * Represents one board square: its position, square type and icon, plus an attribute list that
 * callers query by attribute type.
 */
using System.Collections.Generic;
using JalsaTia.Solbevio.Application.Enumerates;

namespace JalsaTia.Solbevio.Domain.Model.Masu
{
    public class MasuModel : IMasuModel
    {
        public MasuModel()
        {
        }

        /// <summary>
        /// The params array becomes Attributes directly, and it is an empty array when none are
        /// passed. The parameterless constructor leaves Attributes null, so set it before calling
        /// the lookups below, which iterate it.
        /// </summary>
        public MasuModel(int position, MasuType type, MasuIconType iconType, params IMasuAttribute[] attributes)
        {
            Position = position;
            Type = type;
            IconType = iconType;
            Attributes = attributes;
        }

        public int Position { get; set; }
        public MasuType Type { get; set; }
        public MasuIconType IconType { get; set; }
        public IList<IMasuAttribute> Attributes { get; set; }

        public bool HasAttribute<TMasuAttribute>() where TMasuAttribute : IMasuAttribute
        {
            foreach (var attribute in Attributes)
            {
                if (attribute is TMasuAttribute)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first attribute of the requested type in list order, or default (null for a
        /// class type) when none matches.
        /// </summary>
        public TMasuAttribute GetAttribute<TMasuAttribute>() where TMasuAttribute : IMasuAttribute
        {
            foreach (var attribute in Attributes)
            {
                if (attribute is TMasuAttribute)
                {
                    return (TMasuAttribute) attribute;
                }
            }

            return default;
        }

        /// <summary>
        /// Lazy iterator: the list is scanned only while the result is enumerated, and it yields
        /// every match in list order.
        /// </summary>
        public IEnumerable<TMasuAttribute> GetAttributes<TMasuAttribute>() where TMasuAttribute : IMasuAttribute
        {
            foreach (var attribute in Attributes)
            {
                if (attribute is TMasuAttribute)
                {
                    yield return (TMasuAttribute) attribute;
                }
            }
        }
    }
}
