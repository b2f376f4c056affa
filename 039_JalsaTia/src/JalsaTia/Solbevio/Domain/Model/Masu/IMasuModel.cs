/*
 * Declares a model with a position, a MasuType, an icon type and a list of attributes. It also
 * offers generic queries that test for, fetch one of, or enumerate the attributes of a given
 * IMasuAttribute type.
 */
#region Namespace
using System;
using System.Collections.Generic;
using JalsaTia.Solbevio.Application.Enumerates;
#endregion

namespace JalsaTia.Solbevio.Domain.Model.Masu
{
    /// <summary>
    /// マスモデル
    /// </summary>
    public interface IMasuModel
    {
        int Position { get; }

        MasuType Type { get; }

        MasuIconType IconType { get; }

        IList<IMasuAttribute> Attributes { get; }

        bool HasAttribute<TMasuAttribute>() where TMasuAttribute : IMasuAttribute;

        TMasuAttribute GetAttribute<TMasuAttribute>() where TMasuAttribute : IMasuAttribute;

        IEnumerable<TMasuAttribute> GetAttributes<TMasuAttribute>() where TMasuAttribute : IMasuAttribute;
    }
}
