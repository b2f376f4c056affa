/*
 * Model contract that holds a queue of obstacle-type lists. Queue makes the lists come out in
 * first-in, first-out order.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;

namespace JalsaTia.Torvivan.Domain.Model
{
    public interface IJumpCircleStageModel : IModel
    {
        Queue<List<ObstacleType>> ObstacleTypeListQueue { get; set; }
    }
}
