/*
 * Holds normal and rush times, step spawn times and a remaining-time percentage, taking elapsed
 * time through SetPassedTime.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Galrodex.Domain.Model
{
    public interface IZiplocTimerModel : IModel
    {
        /// <summary>
        /// Any holder can subscribe to changes here, and can also set the value.
        /// </summary>
        ReactiveProperty<float> RemainTimePercentage { get; }
        float Time { get; }
        float RushTime { get; }
        float[] StepSpawnTimes { get; }
        void SetPassedTime(float passedTime);
    }
}
