/*
 * Extends the shared advertise use case for the finish scene. The registration overload also takes
 * the replay and finish button callbacks. The two click methods let the button views invoke those
 * callbacks.
 */
using System;
using JalsaTia.Common.Advertise.Domain.Model;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.Enumerates;

namespace JalsaTia.Common.Advertise.Domain.UseCase
{
    public interface IFinishAdvertiseUseCase :
        IAdvertiseUseCase, ISingletonUseCase
    {
        void RegisterAdvertiseAction(
            string placeCode,
            Action onBannerClick,
            Action onButtonReplayClick,
            Action onButtonFinishClick,
            string pavilionName,
            string triggerName);

        void OnButtonReplayClick();

        void OnButtonFinishClick();
    }
}
