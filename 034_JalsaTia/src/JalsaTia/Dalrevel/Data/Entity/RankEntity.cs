/*
 * Serializable rank record: number, rank type, required point and three scene objects, each in a
 * private serialized field so Unity stores it, with read-write properties over them.
 * RankPairEntity keys these records by RankType, and RankModelTranslator copies every field into a
 * RankModel.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Dalrevel.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Dalrevel.Data.Entity
{
    [Serializable]
    public class RankEntity : GenericEntity, IRankEntity
    {
        [SerializeField]
        private int rankNumber;
        public int RankNumber
        {
            get { return rankNumber; }
            set { rankNumber = value; }
        }
        
        [SerializeField]
        private RankType type;

        public RankType Type
        {
            get { return type; }
            set { type = value; }
        }
        
        [SerializeField]
        private GameObject signboard;

        public GameObject Signboard
        {
            get { return signboard; }
            set { signboard = value; }
        }
        
        [SerializeField]
        private GameObject present;

        public GameObject Present
        {
            get { return present; }
            set { present = value; }
        }
        
        [SerializeField]
        private GameObject nextPresent;

        public GameObject NextPresent
        {
            get { return nextPresent; }
            set { nextPresent = value; }
        }
        
        [SerializeField]
        private int requiredPoint;
        public int RequiredPoint
        {
            get { return requiredPoint; }
            set { requiredPoint = value; }
        }
    }
}
