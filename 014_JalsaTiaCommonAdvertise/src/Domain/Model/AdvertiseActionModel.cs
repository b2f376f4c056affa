/*
 * Carries the settings an advertise screen is registered with: the place code, the pavilion and
 * trigger names, and the banner click callback.
 */
using CAFU.Core.Domain.Model;
using System;

namespace JalsaTia.Common.Advertise.Domain.Model
{
    public class AdvertiseActionModel : IAdvertiseActionModel
    {
        public string PlaceCode { get; }

        /// <summary>
        /// The handler is kept in a private event and exposed as its delegate; if null was passed,
        /// OnBannerClick is null and invoking it throws NullReferenceException.
        /// </summary>
        private event Action onBannerClick;
        public Action OnBannerClick => onBannerClick;

        public string PavilionName { get; }
        public string TriggerName { get; }

        public AdvertiseActionModel(string placeCode, Action onBannerClick, string pavilionName, string triggerName)
        {
            PlaceCode = placeCode;
            this.onBannerClick += onBannerClick;
            PavilionName = pavilionName;
            TriggerName = triggerName;
        }
    }
}
