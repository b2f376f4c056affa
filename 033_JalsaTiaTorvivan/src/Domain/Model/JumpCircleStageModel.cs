/*
 * Holds a first-in, first-out queue of obstacle-type lists, created empty so callers can enqueue
 * without first checking for null.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;

namespace JalsaTia.Torvivan.Domain.Model
{
    public class JumpCircleStageModel : IJumpCircleStageModel
    {
        public JumpCircleStageModel()
        {
            this.ObstacleTypeListQueue = new Queue<List<ObstacleType>>();
        }

        public Queue<List<ObstacleType>> ObstacleTypeListQueue { get; set; }
    }
}
