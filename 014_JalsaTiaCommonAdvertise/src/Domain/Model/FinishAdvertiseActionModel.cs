/*
 * Extends the base action settings with replay and finish button callbacks, each kept in a private
 * event and exposed as its delegate; a null handler leaves the matching property null, so invoking
 * it throws NullReferenceException.
 */
using System;

namespace JalsaTia.Common.Advertise.Domain.Model
{
    public class FinishAdvertiseActionModel : AdvertiseActionModel, IFinishAdvertiseActionModel
    {
        private event Action onButtonReplayClick;
        public Action OnButtonReplayClick => onButtonReplayClick;

        private event Action onButtonFinishClick;
        public Action OnButtonFinishClick => onButtonFinishClick;

        public FinishAdvertiseActionModel(
            string placeCode,
            Action onBannerClick,
            Action onButtonReplayClick,
            Action onButtonFinishClick,
            string pavilionName,
            string triggerName) : base(placeCode, onBannerClick, pavilionName, triggerName)
        {
            this.onButtonReplayClick += onButtonReplayClick;
            this.onButtonFinishClick += onButtonFinishClick;
        }
    }
}
