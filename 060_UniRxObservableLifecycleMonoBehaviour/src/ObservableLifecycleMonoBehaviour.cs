using UnityEngine;

namespace UniRx
{
    /// <summary>
    /// Base for views that do their start-up work in OnStart, run from Unity's Start.
    /// </summary>
    public class ObservableLifecycleMonoBehaviour : MonoBehaviour
    {
        protected virtual void Start() => OnStart();

        protected virtual void OnStart() { }
    }
}
