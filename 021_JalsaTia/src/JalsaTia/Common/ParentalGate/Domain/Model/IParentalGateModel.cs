/*
 * Settings a caller supplies for one gate: an unlock callback and a close callback, plus the
 * pavilion and trigger names used to tag analytics events.
 */
using System;
using CAFU.Core.Domain.Model;

namespace JalsaTia.Common.ParentalGate.Domain.Model
{
    public interface IParentalGateModel : IModel
    {        
        Action OnUnlock { get; }
        Action OnClose { get; }

        string PavilionName { get; }
        string TriggerName { get; }
    }
}

namespace JalsaTia.Common.ParentalGate.Service { }
