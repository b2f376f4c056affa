/*
 * Debug-only label that mirrors the reward point count. In a development build it subscribes to
 * the presenter's point observable and writes each value into its Text component. In other builds
 * it destroys its GameObject on Start.
 */
using CAFU.Core.Presentation.View;
using CAFU.Point.Presentation.Presenter;
using System;
using UniRx;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Life.Presentation.View.Character
{
    public class LabelDebugRewardSeal : UIBehaviour, IView
    {
        // ----------------------------------------------------- //
        // UIBehaviour methods
        // ----------------------------------------------------- //

        protected override void Start()
        {
            base.Start();

            this.Initialize();
        }

        // ----------------------------------------------------- //
        // Privates
        // ----------------------------------------------------- //

        private void Initialize()
        {
            // Qualified as UnityEngine.Debug because this file has no using for the UnityEngine
            // namespace itself.
            if (UnityEngine.Debug.isDebugBuild)
            {
                this.Activate();
            }
            else
            {
                Destroy(this.gameObject);
            }
        }

        private void Activate()
        {
            this.GetPresenter().GetPointAsObservable()
                .Subscribe(rewardCount =>
                {
                    // Needs a Text component on the same GameObject; the text is rewritten for
                    // every value the observable emits.
                    this.GetComponent<Text>().text = rewardCount.ToString();
                })
                .AddTo(this);
        }
    }
}
