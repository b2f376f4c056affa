/*
 * Animates a staff figure at one screening position. Once play starts, it shows and then
 * alternates hiding and showing on random timers. An Incorrect report from the presenter for this
 * position plays a reaction unless the figure is hidden. The end of the hide animation asks the
 * presenter to hide this position's tray, which Tray then clears.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Application;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;

namespace JalsaTia.Norterel.Presentation.View.SoybeanScreening
{
    public class Staff : UIBehaviour, IView
    {
        #region Fields

        [SerializeField] private SoybeanScreeningPosition screeningPosition;
        public SoybeanScreeningPosition ScreeningPosition => screeningPosition;

        #endregion

        #region Unity Event Methods

        protected override void Start()
        {
            // Each true emission starts a show/hide cycle of its own.
            this.GetPresenter().IsPlayingAsObservable
                .Where(x => x)
                .Subscribe(_ =>
                {
                    Show();
                    HideRandomly(3.0f, 6.0f);
                })
                .AddTo(this);

            this.GetPresenter().OnIncorrectAsObsevable(screeningPosition)
                .Subscribe(_ =>
                {
                    Incorrect();
                })
                .AddTo(this);
        }

        #endregion

        #region Animator

        /// <summary>
        /// ShowRandomly and HideRandomly call each other, shifting the range by 2 s each way.
        /// Starting from HideRandomly(3, 6), the figure hides 3–6 s after showing, shows again 1–4
        /// s after hiding, then hides 3–6 s later, and so on.
        /// </summary>
        private void ShowRandomly(float min, float max, bool autoHide = true)
        {
            var time = UnityEngine.Random.Range(min, max);
            Observable.Timer(TimeSpan.FromSeconds(time))
                        .Subscribe(_ =>
                        {
                            Show();
                            if(autoHide)
                            {
                                HideRandomly(min + 2.0f, max + 2.0f);
                            }
                        })
                        .AddTo(this);

        }

        private void HideRandomly(float min, float max, bool autoShow = true)
        {
            var time = UnityEngine.Random.Range(min, max);
            Observable.Timer(TimeSpan.FromSeconds(time))
                        .Subscribe(_ =>
                        {
                            Hide();
                            if(autoShow)
                            {
                                ShowRandomly(min - 2.0f, max - 2.0f);
                            }
                        })
                        .AddTo(this);
        }

        private void Show()
        {
            GetComponent<Animator>().SetTrigger("Show");
        }

        private void Hide()
        {
            GetComponent<Animator>().SetTrigger("Hide");
        }

        private void Incorrect()
        {
            // Checks only the current state of layer 0. During a transition into Hide, this still
            // reports the state being left.
            if(GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hide"))
            {
                // 隠れてる場合はスルー
                return;
            }
            GetComponent<Animator>().SetTrigger("Incorrect");
        }

        // アニメーションイベントから
        private void OnEndHide()
        {
            // Runs from the Hide animation's event, so the tray at this position is cleared only
            // when that animation reaches the event.
            ViewExtension.GetPresenter(this).HideTray(this.screeningPosition);
        }

        #endregion
    }
}
