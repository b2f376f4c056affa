/*
 * Safe or obstacle entries that fill the lists queued in IJumpCircleStageModel.
 */
namespace JalsaTia.Torvivan.Domain.Enumerates.JumpCircle
{
    public enum ObstacleType
    {
        Safe,
        Obstacle,
    }
}
