/*
 * In debug builds, turns this object into a shortcut from the title screen to the fishing or sushi
 * scene, chosen by the serialized DebugType. In other builds Start does nothing. Only the first
 * pointer-down is handled, and a DebugType value with no case does nothing.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Elnotra.Presentation.View.Title
{
    /// <summary>
    /// デバッグモードを定義したクラス
    /// </summary>
    public class DebugMode : UIBehaviour, IView
    {
        /// <summary>
        /// Set per object in the inspector; it selects the debug destination.
        /// </summary>
        [SerializeField]
        private DebugType debugType;

        private DebugType DebugType => this.debugType;

        protected override void Start()
        {
            // Debug.isDebugBuild is also true in the editor, so the shortcut works there.
            if (Debug.isDebugBuild)
            {
                this.ActivateDebugMode();
            }
        }

        /// <summary>
        /// デバッグモードを起動する
        /// </summary>
        private void ActivateDebugMode()
        {
            this.RegisterEventActivationHandler();

            // Take(1) completes after the first press even when DebugType matches no case, so that
            // object then stays inert until it is started again.
            this.OnPointerDownAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    switch (this.DebugType)
                    {
                        case DebugType.Fishing:
                            this.GetPresenter().TransitionToFishingSceneForDebugMode();
                            break;
                        case DebugType.Sushi:
                            this.GetPresenter().TransitionToSushiSceneForDebugMode();
                            break;
                        default:
                            break;
                    }
                });
        }
    }
}
