/*
 * Adds a balloon child view for each balloon model that the GameClassroom presenter emits. It
 * starts listening for models only after the presenter signals the game start, and both
 * subscriptions end with this object.
 */
using CAFU.Core.Presentation.View;
using CAFU.Extension;
using JalsaTia.Brinenex.Domain.Model;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Brinenex.Presentation.View.GameClassroom
{
    /// <summary>
    /// GameClassroom 풍선
    /// </summary>
    public class Balloons : UIBehaviour, IView
    {
        /// <summary>
        /// Prefab used for every spawned balloon; assigned in the Inspector.
        /// </summary>
        [SerializeField]
        GameObject balloonPrefab = default;

        GameObject BalloonPrefab => balloonPrefab;

        protected override void Start()
        {
            Render();
        }

        void Render()
        {
            this.GetPresenter()
                .OnStartAsObservable()
                .Subscribe(_ =>
                {
                    // Each emitted IBalloonModel is handed, with BalloonPrefab, to AddChildView
                    // under this transform.
                    this.GetPresenter()
                        .InitializeBalloonAsObservable()
                        .Subscribe(y => transform.AddChildView<Balloon, IBalloonModel>(BalloonPrefab, y))
                        .AddTo(this);
                })
                .AddTo(this);
        }
    }
}
