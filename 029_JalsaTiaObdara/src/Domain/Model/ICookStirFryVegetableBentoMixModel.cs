/*
 * Pairs a stir-fry vegetable bento cooking timeline name with a flag marking whether it is a mix
 * timeline.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Obdara.Application.Enumerate;

namespace JalsaTia.Obdara.Domain.Model
{
    public interface ICookStirFryVegetableBentoMixModel : IModel
    {
        TimelineName.CookStirFryVegetableBento TimelineName { get; }
        bool IsMixTimeline { get; }
    }
}
