/*
 * Drives the hint animation for one net during boiling. When the timer starts it subscribes to
 * that net's activation, wait, correct and boil-state streams from the presenter. Activation
 * triggers Show. Wait or correct trigger Hide only while the Animator's base layer is in the Show
 * state, so no Hide is queued when nothing is shown. Boil-state changes swap the bomb sprite under
 * the finger.
 */
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Domain.Model;
using JalsaTia.Velnedex.Utility.Presentation.Presenter;
using JalsaTia.Velnedex.Utility.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Boil
{
    /// <summary>
    ///     指パッチンの予兆を表示 色変え
    /// </summary>
    public class Guide : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        /// <summary>
        /// Chooses which net's events this instance listens to; all four streams are filtered by
        /// it.
        /// </summary>
        [SerializeField] private NetPosition NetPosition;

        protected override void Start()
        {
            base.Start();

            // The net subscriptions are created inside this callback, so nothing is observed
            // before the timer starts; each is disposed with this component.
            this.GetPresenter().GetTimerStartedAsObservable()
                .Subscribe(__ =>
                {
                    this.GetPresenter().OnActiveNetAsObservable(NetPosition)
                        .Subscribe(_ => { GetComponent<Animator>().SetTrigger("Show"); })
                        .AddTo(this);

                    this.GetPresenter().OnWaitNetAsObservable(NetPosition)
                        .Where(_ => GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Show"))
                        .Subscribe(_ => { GetComponent<Animator>().SetTrigger("Hide"); })
                        .AddTo(this);

                    this.GetPresenter().OnCorrectNetAsObservable(NetPosition)
                        .Where(_ => GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Show"))
                        .Subscribe(_ => { GetComponent<Animator>().SetTrigger("Hide"); })
                        .AddTo(this);

                    this.GetPresenter().OnChangeNoodleBoilStateAsObservable(NetPosition)
                        .Subscribe(ChangeBomb)
                        .AddTo(this);
                })
                .AddTo(this);
        }

        /// <summary>
        /// Finds the bomb image by child path on every call, so the path must match the hierarchy
        /// or Find returns null.
        /// </summary>
        private void ChangeBomb(INetModel net)
        {
            var bomb = transform.Find("FingerArea/Finger/Bomb");
            bomb.GetComponent<Image>().sprite = net.BombSprite;
        }
    }
}
