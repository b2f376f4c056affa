/*
 * A singleton use case that returns a pavilion launch Uri and a bool query check.
 */
namespace JalsaTia.Top.Domain.UseCase
{
    using System;

    using CAFU.Core.Domain.UseCase;

    public interface IDynamicLinkUseCase : ISingletonUseCase
    {
        Uri LaunchPavilionUrl();
        
        bool IncludeLaunchPavilionUrlQuery();
    }
}
