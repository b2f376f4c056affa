/*
 * Immutable pair of a stir-fry cook timeline name and a flag saying whether that timeline is a mix
 * timeline, both set only in the constructor.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Obdara.Application.Enumerate;

namespace JalsaTia.Obdara.Domain.Model
{
	public class CookStirFryVegetableBentoMixModel : ICookStirFryVegetableBentoMixModel
	{
		public CookStirFryVegetableBentoMixModel(
			TimelineName.CookStirFryVegetableBento timelineName,
			bool isMixTimeline)
		{
			TimelineName  = timelineName;
			IsMixTimeline = isMixTimeline;
		}

		public TimelineName.CookStirFryVegetableBento TimelineName  { get; }
		public bool IsMixTimeline                                   { get; }
	}
}
