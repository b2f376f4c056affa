/*
 * Shows the cosmetic that is being dragged out of a make box. The presenter's begin-drag event
 * sets its sprite and makes it visible, drag events move it to the given world position, and
 * end-drag hides it again. Visibility is switched through the image alpha only, so the object
 * stays active and keeps its subscriptions. It also plays its AudioSource on each make-up event
 * and hides itself one frame after the app returns from a pause.
 */
using UnityEngine;
using UniRx;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;
using JalsaTia.Belterel.Domain.UseCase;
using UnityEngine.UI;
using System.Linq;
using CAFU.Core.Presentation.View;
using UnityEngine.EventSystems;

namespace JalsaTia.Belterel.Presentation.View.Make
{
    public class DragCosmetics : UIBehaviour, IView
    {
        private bool IsPause { get; set; }

        protected override void Start()
        {
            base.Start();

            Initialize();
            StartOnBeginDrag();
            StartOnDrag();
            StartOnEndDrag();

            // 効果音
            this.GetPresenter().OnMakeUpAsObservable()
                    .Subscribe(_ => GetComponent<AudioSource>().Play())
                    .AddTo(this);
        }

        private void Initialize()
        {
            // アプリがバックグラウンドになった際
            MainThreadDispatcher.OnApplicationPauseAsObservable()
                .Where(x => x)
                .Subscribe(_ => IsPause = true)
                .AddTo(this);

            // Runs only on a resume that follows a recorded pause, and IsPause is cleared
            // afterwards so a second resume without a pause is ignored.
            MainThreadDispatcher.OnApplicationPauseAsObservable()
                .Where(x => !x && IsPause)
                .DelayFrame(1)
                .Subscribe(_ => {
                    Hide();

                    IsPause = false;
                })
                .AddTo(this);
        }

        private void StartOnBeginDrag()
        {
            this.GetPresenter().OnBeginDragCosmeticsAsObservable()
                    .Subscribe(OnBeginDrag)
                    .AddTo(this);
        }

        private void OnBeginDrag(IMakeBoxModel model)
        {
            GetComponent<Image>().sprite = model.CosmeticsImage;

            Show();
        }

        private void StartOnDrag()
        {
            this.GetPresenter().OnDragCosmeticsAsObservable()
                    .Subscribe(OnDrag)
                    .AddTo(this);
        }

        private void OnDrag(Vector3 position)
        {
            transform.position = position;
        }

        private void StartOnEndDrag()
        {
            this.GetPresenter().OnEndDragCosmeticsAsObservable()
                    .Subscribe(_ => OnEndDrag())
                    .AddTo(this);
        }

        private void OnEndDrag()
        {
            Hide();
        }

        private void Show()
        {
            // Parks the image at local (-1000, -1000) before making it opaque, so it does not
            // appear at its last drop point before the next drag event sets its position.
            transform.localPosition = new Vector3(-1000, -1000, 0);
            GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }

        private void Hide()
        {
            GetComponent<Image>().color = new Color(1, 1, 1, 0);
        }
    }
}
