/*
 * Immutable domain model that holds only a PowderType, set once in the constructor.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.SolraRio.Domain.Model
{
    public class PowderModel : IPowderModel
    {
        public PowderType PowderType { get; }

        public PowderModel(PowderType powderType)
        {
            this.PowderType = powderType;
        }
    }
}
