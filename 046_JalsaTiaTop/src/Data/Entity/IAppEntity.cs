/*
 * Declares app entities: IAppEntity wraps an IAppIdentifierEntity, which holds an AppType plus the
 * bundle identifier, Apple ID and package name strings.
 */
using CAFU.Core.Data.Entity;
using CAFU.Generics.Data.Entity;
using JalsaTia.Top.Application.Enumerate;

namespace JalsaTia.Top.Data.Entity
{
    public interface IAppIdentifierEntity : IEntity
    {
        AppType Type { get; }
        string BundleIdentifier { get; }
        string AppleID { get; }
        string PackageName { get; }
    }

    public interface IAppEntity : IGenericEntity
    {
        IAppIdentifierEntity AppIdentifierEntity { get; }
    }
}
