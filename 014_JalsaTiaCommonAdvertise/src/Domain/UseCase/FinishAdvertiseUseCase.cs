/*
 * Adds replay and finish button callbacks to the advertise use case. The six-argument
 * RegisterAdvertiseAction builds one FinishAdvertiseActionModel and stores it both in its own
 * typed field, for the button handlers, and in the base field. The inherited place code, names and
 * banner click therefore read the same model.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Timeline.Domain.UseCase;
using static JalsaTia.Common.Advertise.Domain.Enumerates.TimelineName;
using JalsaTia.Common.Advertise.Domain.Model;
using JalsaTia.Common.Advertise.Domain.Repository;
using System;

namespace JalsaTia.Common.Advertise.Domain.UseCase
{
    public class FinishAdvertiseUseCase : AdvertiseUseCase, IFinishAdvertiseUseCase
    {
        public new class Factory : DefaultUseCaseFactory<FinishAdvertiseUseCase> {}

        private IFinishAdvertiseActionModel FinishAdvertiseActionModel { get; set; }

        public override void RegisterAdvertiseAction(string placeCode, Action onBannerClick, string pavilionName, string triggerName)
        {
            // The inherited four-argument registration always throws NotSupportedException,
            // because it cannot supply the button callbacks this use case needs.
            throw new NotSupportedException("Cannot call this method. Please use 'RegisterAdvertiseAction(string, Action, Action, Action)' instead of this method.");
        }

        public virtual void RegisterAdvertiseAction(string placeCode, Action onBannerClick, Action onButtonReplayClick, Action onButtonFinishClick, string pavilionName, string triggerName)
        {
            FinishAdvertiseActionModel = new FinishAdvertiseActionModel(placeCode, onBannerClick, onButtonReplayClick, onButtonFinishClick, pavilionName, triggerName);
            AdvertiseActionModel = FinishAdvertiseActionModel;
        }

        public void OnButtonReplayClick()
        {
            FinishAdvertiseActionModel.OnButtonReplayClick();
        }

        public void OnButtonFinishClick()
        {
            FinishAdvertiseActionModel.OnButtonFinishClick();
        }
    }
}
