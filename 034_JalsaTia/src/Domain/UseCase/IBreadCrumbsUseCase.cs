/*
 * Looks up skewer models, either the whole range as a sequence or the single model for one
 * SkewerType.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Dalrevel.Application.Enumerate;
using Domain.Model;

namespace Domain.UseCase
{
    public interface IBreadCrumbsUseCase : IUseCase
    {
        IEnumerable<ISkewerModel> GetFullRangeSkewerModelList();
        ISkewerModel GetSkewerModel(SkewerType type);
    }
}
