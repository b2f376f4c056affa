using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.Renbevia.Data.Entity
{
    public interface IHighestScoreEntity:IEntity
    {
        int Score { get; set; }

    }
    
    /// <summary>
    /// The score field is serialized so JsonUtility writes and reads it as JSON.
    /// </summary>
    public class HighestScoreEntity : IHighestScoreEntity
    {
        [SerializeField]
        private int score;
        public int Score { get => score; set => score = value; }
    }
}
