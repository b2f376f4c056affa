/*
 * Serializable entity wrapping a single TurnState value.
 */
using System;
using CAFU.Core.Data.Entity;
using JalsaTia.Solbevio.Application.Enumerates;

namespace JalsaTia.Solbevio.Data.Entity
{
    [Serializable]
    public class TurnStateEntity : IEntity
    {
        public TurnState State;
    }
}
