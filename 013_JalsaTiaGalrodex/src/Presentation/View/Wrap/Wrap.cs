/*
 * Drives the wrap package on screen: it swaps the package sprites to match the current round, bobs
 * the package up and down while the wrap moves, and pulls a film out when asked. Start records the
 * anchored position as the centre of motion and reset point, applies the first round's sprites,
 * and then subscribes to presenter streams. While the wrap moves, a per-frame subscription adds
 * the round's angular velocity times the frame time to Angle. It then sets y to FirstPos.y plus
 * amplitude times sin(Angle). A round change both reloads the sprites and resets the position and
 * phase.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Domain.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Galrodex.Presentation.View.Wrap
{
    using TimelineName = Domain.Enumerates.TimelineName;
    
    /// <summary>
    /// The AudioSource is required because Start fetches it with GetComponent to play PullSound,
    /// with no null check.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class Wrap : UIBehaviour, IView
    {
        /// <summary>
        /// Passed to each new film as its parent after cutting, so a cut film ends up under the
        /// dish.
        /// </summary>
        [SerializeField] private Transform dishTrans = null;
        [SerializeField] private Image packageImageClose;      // 蓋が閉じた包装のImage
        [SerializeField] private Image packageImageOpen;       // 蓋を開けた包装のImage
        [SerializeField] private Image packageImageCut;        // 一回ラップを切った後の包装のImage
        [SerializeField] private Image tapGuide;               // タップ案内のアイコン
        [SerializeField] private Image pullNavigationSign;     // ラップを引き出す案内図のImage
        [SerializeField] private AudioClip pullSound = null;   // 引き出す音

        public Transform DishTrans => dishTrans;

        private Image PackageImageClose => packageImageClose;
        private Image PackageImageOpen => packageImageOpen;
        private Image PackageImageCut => packageImageCut;
        public Image TapGuide => tapGuide;
        public Image PullNavigationSign => pullNavigationSign;
        public AudioClip PullSound => pullSound;

        private AudioSource AudioSource { get; set; }
        /// <summary>
        /// Holds the per-frame motion subscription from StartMove until StopMove disposes it.
        /// AddTo(this) also ends it when this object is destroyed.
        /// </summary>
        private IDisposable MoveStream { get; set; }
        private RectTransform RectTrans { get; set; }
        private Vector2 FirstPos { get; set; }          // ラップの開始地点
        /// <summary>
        /// Phase in radians, accumulated across StartMove and StopMove pairs. Only ResetPos sets it
        /// back to zero, so a stopped wrap resumes from the same phase within a round.
        /// </summary>
        private float Angle { get; set; }

        protected override void Start()
        {
            base.Start();
            RectTrans = GetComponent<RectTransform>();
            AudioSource = GetComponent<AudioSource>();

            // Must be read before any motion starts, because every later y value and every reset
            // is measured from it.
            FirstPos = RectTrans.anchoredPosition;
            // Applied once here so the first round shows the right package before any round-change
            // event arrives.
            ChangeWrap();

            this.GetPresenter()
                .OnRoundJustChangedAsObservable()
                .Subscribe(_ => {
                    // ラウンドが変わったら包装の画像を切り替える
                    ChangeWrap();
                })
                .AddTo(this);

            this.GetPresenter()
                .OnStartWrapMovingAsObservable()
                .Subscribe(_ => {
                    // ラップの動きを始める
                    StartMove();
                })
                .AddTo(this);

            this.GetPresenter()
                .OnStopWrapMovingAsObservable()
                .Subscribe(_ => {
                    // ラップの動きを止める
                    StopMove();
                })
                .AddTo(this);

            this.GetPresenter()
                .OnPullingFilmAsObservable()
                .Subscribe(_ => {
                    // ラップをピンと引き出す
                    InitPullingFilm();
                })
                .AddTo(this);

            // カットのアニメーション
            this.GetPresenter()
            .OnCutFilmAsObservable()
            .Subscribe(_ => {
                // The cut itself is a timeline; this view only starts the WrapCut director.
                this.GetPresenter().GetPlayableDirector(TimelineName.Wrap.WrapCut).Play();
            })
            .AddTo(this);

            // リセット位置に戻す
            this.GetPresenter()
            .OnRoundJustChangedAsObservable()
            .Subscribe(_ =>
            {
                // This is a second subscription to the round-change stream. It runs after the
                // sprite swap and puts the package back at FirstPos with phase zero, so the next
                // motion starts at the centre (sin 0 = 0).
                ResetPos();
            })
            .AddTo(this);
        }

        private void ResetPos()
        {
            Angle = 0.0f;
            RectTrans.anchoredPosition = FirstPos;
        }

        private void StartMove()
        {
            // The copy keeps the current x, and the loop overwrites only y.
            var pos = RectTrans.anchoredPosition;

            // Both models are read once per StartMove, so changes to amplitude or angular velocity
            // take effect only at the next start.
            var wrapModel = this.GetPresenter().GetWrapModel();
            var wrapRoundModel = this.GetPresenter().GetCurrentRoundModel();

            MoveStream = this.UpdateAsObservable().Subscribe(_ => {
                // For example, with AngularVelocity 3.14 rad/s, half a second adds about 1.57 rad.
                // With Amplitude 40 that puts y about 40 above FirstPos.y.
                Angle += Time.deltaTime * wrapRoundModel.AngularVelocity;
                pos.y = FirstPos.y + wrapModel.Amplitude * Mathf.Sin(Angle);
                RectTrans.anchoredPosition = pos;
            }).AddTo(this);
        }

        // 終わり
        private void StopMove()
        {
            // The null-conditional lets a stop arrive before any start without throwing.
            MoveStream?.Dispose();
        }

        // ラップを引っ張る
        private void InitPullingFilm()
        {
            // フィルム生成
            var film = Instantiate(this.GetPresenter().GetFilmModel().GetFilmPrefab(this.GetPresenter().GetCurrentRoundModel().WrapType), transform);
            // カット後の親を皿にする
            film.GetComponent<Film>().SetParentAfterCutting(DishTrans);

            // The new film is parented to this transform and is placed first among its siblings.
            // That way it draws behind the package images.
            var filmRect = film.GetComponent<RectTransform>();

            // 包装の後ろに表示する
            filmRect.SetAsFirstSibling();

            // Insets the film's bottom edge by FilmBottomGap and its top edge by FilmTopGap from
            // its anchors, keeping its horizontal offsets.
            filmRect.offsetMin = new Vector2(filmRect.offsetMin.x, this.GetPresenter().GetWrapModel().FilmBottomGap);
            filmRect.offsetMax = new Vector2(filmRect.offsetMax.x, -this.GetPresenter().GetWrapModel().FilmTopGap);

            // SE
            AudioSource.PlayOneShot(PullSound);

            // 引き出している間にマウスが離されたらプレゼンターに伝える
            this.UpdateAsObservable()
                .Where(__ => { return Input.GetMouseButtonUp(0); })
                .Take(1)
                .Subscribe(__ => {
                    // Take(1) reports only the first left-button release after this pull. Each
                    // pull makes its own one-shot subscription.
                    this.GetPresenter().OnMouseUpWhenPullingFilm();
                })
                .AddTo(this);
        }

        // 包装の画像を現在のラップに合わせて切り替える
        private void ChangeWrap()
        {
            // Every sprite comes from the wrap model for the current round. SetNativeSize resizes
            // each image to its new sprite, except TapGuide, which keeps its current size.
            PackageImageClose.sprite = this.GetPresenter().GetWrapModel().PackageImageClose;
            PackageImageClose.SetNativeSize();
            PackageImageOpen.sprite = this.GetPresenter().GetWrapModel().PackageImageOpen;
            PackageImageOpen.SetNativeSize();
            PackageImageCut.sprite = this.GetPresenter().GetWrapModel().PackageImageCut;
            PackageImageCut.SetNativeSize();
            TapGuide.sprite = this.GetPresenter().GetWrapModel().TapGuide;
            PullNavigationSign.sprite = this.GetPresenter().GetWrapModel().PullNavigationSign;
            PullNavigationSign.SetNativeSize();
        }
    }
}
