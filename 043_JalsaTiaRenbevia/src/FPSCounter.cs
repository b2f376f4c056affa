/*
 * Reactive FPS estimate, recomputed each frame from recent frame times.
 */
using UniRx;
using System.Linq;

public static class FPSCounter {
    private const int BufferSize = 5;
    /// <summary>
    /// Buffer(5,1) needs five frames before it emits a first value; frame times averaging 0.02 s
    /// give 50.
    /// </summary>
    public static IReadOnlyReactiveProperty<float> Current { get; private set; } = 
        Observable.EveryUpdate()
                .Select(_ => UnityEngine.Time.deltaTime)
                .Buffer(BufferSize, 1)
                .Select(x => 1f / x.Average())
                .ToReadOnlyReactiveProperty();
}
