/*
 * Use case contract: load a pavilion by project name, or by a URI that carries the custom scheme.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;
using System;

namespace JalsaTia.Common.PavilionLoader.Domain.UseCase
{
    public interface IPavilionLoaderUseCase: IUseCase
    {
        void Load(ProjectName projectName);
        void LoadWithURI(Uri uri);
        bool IsIncludedCustomSchema(Uri uri);
    }
}
