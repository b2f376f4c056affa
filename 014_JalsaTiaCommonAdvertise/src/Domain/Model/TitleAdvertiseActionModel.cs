/*
 * Passes every argument to the base action model and adds nothing; it gives the title use case its
 * own model type.
 */
using System;

namespace JalsaTia.Common.Advertise.Domain.Model
{
    public class TitleAdvertiseActionModel : AdvertiseActionModel, ITitleAdvertiseActionModel
    {
        public TitleAdvertiseActionModel(string placeCode, Action onBannerClick, string pavilionName, string triggerName) : base(placeCode, onBannerClick, pavilionName, triggerName) {}
    }
}
