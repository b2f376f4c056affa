/*
 * Settable holder for one rank's number, type, required point and three scene objects, built by
 * RankModelTranslator as a field-by-field copy of a rank entity.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Dalrevel.Application.Enumerate;
using UnityEngine;

namespace Domain.Model
{
    public class RankModel : IRankModel
    {
        public int RankNumber { get; set; }
        
        public RankType Type { get; set; }

        public GameObject Signboard { get; set; }
        
        public GameObject Present { get; set; }
        
        public GameObject NextPresent { get; set; }

        public int RequiredPoint { get; set; }
    }
}
