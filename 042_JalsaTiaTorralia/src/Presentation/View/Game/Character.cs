/*
 * Plays the Animator's Touch trigger whenever the character is pressed, but only while the game
 * presenter reports CharacterTouchEnabled. The check runs on every press, so the presenter can
 * switch it at any time. The subscription ends with this object.
 */
namespace JalsaTia.Torralia.Presentation.View.Game
{
    using CAFU.Core.Presentation.View;
    using UniRx;
    using UniRx.Triggers;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityModule;

    [RequireComponent(typeof(Animator))]
    public class Character : UIBehaviour, IView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();
            StartObservingOnPointerDown();
        }

        void StartObservingOnPointerDown()
        {
            this.OnPointerDownAsObservable()
                .Where(_ => this.GetPresenter().CharacterTouchEnabled)
                .Subscribe(_ =>
                {
                    GetComponent<Animator>().SetTrigger("Touch");
                })
                .AddTo(this);
        }
    }
}
