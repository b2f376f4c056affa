/*
 * Pairs one banner model with two reactive values, an integer RelativeIndex and a float
 * MovedQuantity, so subscribers see each change.
 */
using UnityEngine;
using CAFU.Core.Domain.Model;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Common.Projects.Application.Enumerates;
using Domain.Model;

namespace JalsaTia.Top.Domain.Model
{
    public interface IPavilionBannerInformationModel : IModel
    {
        IPavilionBannerModel PavilionBannerModel { get; }
        UniRx.ReactiveProperty<int> RelativeIndex { get; }
        UniRx.ReactiveProperty<float> MovedQuantity { get; }
    }
}
