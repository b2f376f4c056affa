/*
 * Immutable holder for one parental gate session: the unlock and close callbacks plus two label
 * strings. The presenter extensions create it, and the gate's presenter and use case receive it.
 */
using System;
using CAFU.Core.Domain.Model;

namespace JalsaTia.Common.ParentalGate.Domain.Model
{
    public class ParentalGateModel : IParentalGateModel
    {
        public ParentalGateModel(Action onUnlock, Action onClose, string pavilionName, string triggerName)
        {
            OnUnlock = onUnlock;
            OnClose = onClose;
            PavilionName = pavilionName;
            TriggerName = triggerName;
        }

        public Action OnUnlock { get; }

        public Action OnClose { get; }

        public string PavilionName { get; }

        public string TriggerName { get; }
    }
}
