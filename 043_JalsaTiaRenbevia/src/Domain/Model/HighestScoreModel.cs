/*
 * Mutable holder for one integer score, which defaults to 0 until assigned.
 */
using CAFU.Core.Domain.Model;

namespace JalsaTia.Renbevia.Domain.Model
{
    public class HighestScoreModel : IHighestScoreModel
    {
        public HighestScoreModel()
        {
        }
        
        public int Score { get; set; }
    }
}
