/*
 * Domain-side model with the same four identifier fields as IAppIdentifierEntity: type, bundle
 * identifier, Apple ID and package name.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Top.Application.Enumerate;

namespace Domain.Model
{
    public interface IAppIdentifierModel : IModel
    {
        AppType Type { get; }
        string BundleIdentifier { get; }
        string AppleID { get; }
        string PackageName { get; }
    }
}
