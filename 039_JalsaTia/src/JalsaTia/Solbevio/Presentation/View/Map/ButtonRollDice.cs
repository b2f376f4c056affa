/*
 * Drives the map's dice button. It stays unclickable until the Open timeline plays for a human
 * player, then shows itself and accepts taps while the current player is neither finished nor
 * resting. A human click disables the button and notifies the map presenter, and a later tap
 * starts the roll. A CPU player rolls automatically one second after the turn-change animation
 * ends. Rolling reactivates the event activator, logs a tap, asks the dice-roll presenter to open
 * the Map_Dice scene and hides the button for humans.
 */
namespace JalsaTia.Solbevio.Presentation.View.Map
{

  using CAFU.Core.Presentation.View;
  using CAFU.Core.Presentation.Presenter;
  using JalsaTia.Solbevio.Presentation.Presenter;
  using JalsaTia.Common.Button.Presentation.View;
  using UnityEngine;
  using UnityEngine.UI;
  using UnityEngine.EventSystems;
  using UniRx;
  using UniRx.Triggers;
  using System;
  using CAFU.LazyEventHook.Presentation.Presenter;
  using CAFU.Timeline.Presentation.Presenter;
  using UnityModule;
  using JalsaTia.Solbevio.Application.Enumerates;

  /// <summary>
  /// View
  /// </summary>
  [RequireComponent(typeof(Animator))]
  [RequireComponent(typeof(Image))]
  public class ButtonRollDice : UIBehaviour, IButtonView, IView
  {
    /// <summary>
    /// Scene handed to StartRollDice on every roll.
    /// </summary>
    SceneName SceneName = SceneName.Map_Dice;

    /// <summary>
    /// Animator
    /// </summary>
    Animator Animator { get; set; }

    /// <summary>
    /// Image
    /// </summary>
    Image Image { get; set; }

    /// <summary>
    /// Startメソッド
    /// </summary>
    protected override void Start()
    {
      base.Start();

      Image = GetComponent<Image>();

      // The button starts unclickable; raycasts come back only when the Open timeline pauses.
      Image.raycastTarget = false;

      this.GetPresenter<ILazyEventHookPresenter>().StartedAsObservable
        .Subscribe(_ =>
      {
        OnStarted();
      });

      Animator = GetComponent<Animator>();
    }

    /// <summary>
    /// 開始時処理
    /// </summary>
    void OnStarted()
    {
      // ThrottleFirst drops clicks within one second of the last accepted one, and each accepted
      // click waits for the first TapAsObservable emission before rolling.
      this.OnPointerClickAsObservable()
        .Where(_ => CanPlay())
        .ThrottleFirst(TimeSpan.FromSeconds(1))
        .SelectMany(it => this.TapAsObservable(true, true).First())
        .Subscribe(_ =>
        {
          RollDice();
        })
        .AddTo(this);

      this.OnPointerClickAsObservable()
        .Where(_ => CanPlay())
        .Subscribe(_ =>
        {
          // Disabling raycasts blocks repeated clicks until the next Open pause re-enables them.
          Image.raycastTarget = false;

          this.GetPresenter().OnClickDiceButton();
        })
        .AddTo(this);

      // CPU turns skip the button and roll after a one-second delay.
      this.GetPresenter().TurnChangeAnimationEndAsObservable
        .Where(_ => this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().IsCPU && CanPlay())
        .Delay(TimeSpan.FromSeconds(1))
        .Subscribe(_ =>
        {
          RollDice();
        })
        .AddTo(this);

      this.GetPresenter().GetPlayableDirector(TimelineName.Map.Open).OnBehaviourPlayAsObservable()
        .Where(_ => CanPlay() && !this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().IsCPU)
        .Subscribe(_ =>
        {
          Image.raycastTarget = false;

          this.GetPresenter().GetPlayableDirector(TimelineName.Map.Open).OnBehaviourPauseAsObservable()
            .First()
            .Subscribe(__ =>
            {
              Image.raycastTarget = true;
            })
            .AddTo(this);

          Animator.SetTrigger("Show");
        })
        .AddTo(this);
    }

    bool CanPlay()
    {
      var player = this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer();

      return !player.IsFinished && !player.IsResting;
    }

    void RollDice()
    {
      Singleton<EventActivator>.Instance.Activate();
      JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap("map", "dice");
      IDiceRollSendPresenterExtension.StartRollDice(this.GetPresenter<IPlayerDiceRollSendPresenter>(), SceneName);

      // Show is only triggered for humans, so Hide is only triggered for them too.
      if (!this.GetPresenter<IPlayerPresenter>().GetCurrentPlayer().IsCPU)
      {
        Animator.SetTrigger("Hide");
      }
    }
  }
}
