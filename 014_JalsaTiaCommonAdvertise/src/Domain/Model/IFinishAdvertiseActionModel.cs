/*
 * Adds the finish scene's replay and finish button callbacks to the advertise action data.
 */
using System;

namespace JalsaTia.Common.Advertise.Domain.Model
{
    public interface IFinishAdvertiseActionModel : IAdvertiseActionModel
    {
        Action OnButtonReplayClick { get; }

        Action OnButtonFinishClick { get; }
    }
}
