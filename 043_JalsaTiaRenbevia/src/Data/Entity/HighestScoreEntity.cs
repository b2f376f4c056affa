/*
 * Mutable score holder whose private field carries SerializeField, so JsonUtility writes and reads
 * it.
 */
using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.Renbevia.Data.Entity
{
    public class HighestScoreEntity : IHighestScoreEntity
    {
        [SerializeField]
        private int score;
        public int Score { get => score; set => score = value; }
    }
}
