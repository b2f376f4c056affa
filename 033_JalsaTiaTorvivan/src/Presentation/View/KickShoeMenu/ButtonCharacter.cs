/*
 * Difficulty button on the kick-shoe menu. It becomes usable once the show-menu timeline stops,
 * and a tap starts the selection timeline for its difficulty. When that timeline stops, the
 * presenter moves to the game. Both timelines are looked up once in Start, and the tap reaches the
 * game transition only through the selection timeline's stop event.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Domain.Enumerates.KickShoeMenu;
using JalsaTia.Common.Button.Presentation.View;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Torvivan.Utility;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Torvivan.Presentation.View.KickShoeMenu
{
    /// <summary>
    /// [View] キャラクタ選択ボタン  
    /// </summary>
    public class ButtonCharacter : UIBehaviour, IButtonView
    {
        /// <summary>
        /// 難易度
        /// </summary>
        [SerializeField]
        private Difficulty _difficulty = default;

        /// <summary>
        /// 生成時に一度だけ実行されるメソッド
        /// </summary>
        protected override void Start()
        {
            base.Start();

            var menuTimeline = this.GetPresenter()
                .GetPlayableDirector(TimelineName.KickShoeMenu.ShowMenu);
            var selectTimeline = this.GetPresenter().GetPlayableDirectorByDifficulty(_difficulty);

            // メニュー表示終了後にコンポーネント有効
            menuTimeline.OnBehaviourStopAsObservable()
                .Subscribe(_ => this.RegisterEventActivationHandler())
                .AddTo(this);

            // タップ時、キャラ選択演出起動
            this.OnPointerDownAsObservable()
                .Where(_ => !this.GetPresenter().Selected)
                .Take(1)
                .Subscribe(_ =>
                {
                    // Events are switched off before the presenter records the choice. Take(1)
                    // means this button answers one tap, and the Selected check means it answers
                    // none once the presenter already reports a selection.
                    EventActivator.Instance.Deactivate();
                    FirebaseAnalytics.Instance.LogEventTap("kick_shoe_menu", _difficulty.ToString().ToLower());
                    this.GetPresenter().SelectDifficulty(_difficulty);
                    selectTimeline.Play();
                })
                .AddTo(this);

            // キック開始
            selectTimeline.OnBehaviourStopAsObservable()
                .Subscribe(_ => this.GetPresenter().TransitionToGame())
                .AddTo(this);
        }
    }
}
