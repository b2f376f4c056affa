/*
 * Declares a use case that returns the list of make-box models for one MakeType.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Belterel.Application.Enumerate;
using System.Collections.Generic;

namespace JalsaTia.Belterel.Domain.UseCase
{
    using MakeBox;

    public interface IMakeBoxUseCase : IUseCase
    {
        List<IMakeBoxModel> GetMakeBoxModelList(MakeType makeType);
    }
}
