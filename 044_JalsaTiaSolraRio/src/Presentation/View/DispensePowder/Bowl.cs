/*
 * Drives one powder bowl in the powder-dispensing scene. The bowl type chosen in the Inspector
 * decides which of two roles the instance plays. An Initial bowl accepts dragged powder of the
 * colour the presenter announces. A Mix bowl plays its show animation when mixing is prepared, and
 * while the presenter allows it, turns pointer and drag input into animator triggers, sound and
 * added mix distance. When the presenter signals the end of mixing, the Mix bowl stops the sound,
 * returns the animator to idle and asks for the mixed-powder timeline.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.SolraRio.Domain.Enumerates;
using JalsaTia.SolraRio.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx.Triggers;

namespace JalsaTia.SolraRio.Presentation.View.DispensePowder
{
  //粉を練る鉢
  public class Bowl : UIBehaviour, IView
  {
    /// <summary>
    /// Every subscription filters on this value, so an instance reacts only to the events of its
    /// own role.
    /// </summary>
    [SerializeField] private BowlType bowlType = default;
    [SerializeField] private Animator mixPowder = default;
    [SerializeField] private AudioSource audioSource = default;

    private BowlType BowlType { get { return this.bowlType; } }
    private Animator MixPowder { get { return this.mixPowder; } }
    private AudioSource AudioSource { get { return this.audioSource; } }

    protected override void Start()
    {
      base.Start();
      this.StartObservingPreparePouringPowder();
      this.StartObservingPrepareMixingPowder();
      this.StartObservingMixingPowder();
    }

    //鉢に流し込む粉の色が変わった時
    private void StartObservingPreparePouringPowder()
    {
      // Each announced powder type adds a new trigger subscription. Earlier ones stay active until
      // the object is destroyed.
      this.GetPresenter().OnPreparePouringPowderObservable()
        .Where(_ => this.BowlType == BowlType.Initial)
        .Subscribe(this.StartObservingTriggerEnter)
        .AddTo(this);
    }

    //粉の色に合った鉢の上に粉を持ってきたとき
    private void StartObservingTriggerEnter(PowderType powderType)
    {
      // Only a collider whose object carries a Powder of the matching type counts. An object
      // without Powder yields null through ?. and is ignored.
      this.OnTriggerEnter2DAsObservable()
        .Where(_ => this.BowlType == BowlType.Initial)
        .Where(collider => collider.gameObject.GetComponent<Powder>()?.PowderType == powderType)
        .Subscribe(_ =>
        {
          this.GetPresenter().PowderDraggedIntoBowl(powderType);
          return;
        }).AddTo(this);
    }

    //粉を混ぜる準備が出来た時
    private void StartObservingPrepareMixingPowder()
    {
      // The show animation is triggered before the presenter is told that mixing is being
      // prepared.
      this.GetPresenter().OnPrepareMixingPowderObservable()
        .Where(_ => this.BowlType == BowlType.Mix)
        .Subscribe(_ =>
        {
          this.PlayMixPowderShowAnimator();
          this.GetPresenter().PrepareMixingPowder();
          return;
        }).AddTo(this);
    }

    // 粉を混ぜる鉢の表示アニメーションを再生する
    private void PlayMixPowderShowAnimator()
    {
      this.MixPowder.SetTrigger(AnimatorParameterName.DispensePowder.MixPowder.Show.ToString());
    }

    //粉を混ぜる操作
    private void StartObservingMixingPowder()
    {
      // Press, drag and release share the same CanMixPowder check. If the flag turns false
      // mid-drag, the release animation and sound stop are skipped.
      this.OnPointerDownAsObservable()
        .Where(_ => this.BowlType == BowlType.Mix)
        .Where(_ => this.GetPresenter().CanMixPowder)
        .Subscribe(_ =>
        {
          this.PlayMixPowderFingerOverAnimator();
          this.AudioSource.Play();
          return;
        }).AddTo(this);

      // Distance is the length of this frame's drag delta. For example, a delta of (3, 4) adds 5
      // to the presenter's total.
      this.OnDragAsObservable()
        .Where(_ => this.BowlType == BowlType.Mix)
        .Where(_ => this.GetPresenter().CanMixPowder)
        .Select(eventData => Vector2.Distance(Vector2.zero, eventData.delta))
        .Subscribe(distance =>
        {
          this.GetPresenter().IncreaseMixDistance(distance);
          return;
        }).AddTo(this);

      this.OnPointerUpAsObservable()
        .Where(_ => this.BowlType == BowlType.Mix)
        .Where(_ => this.GetPresenter().CanMixPowder)
        .Subscribe(_ =>
        {
          this.PlayMixPowderFingerOutAnimator();
          this.AudioSource.Stop();
          return;
        }).AddTo(this);

      // Completion of mixing comes from the presenter rather than from input here.
      this.GetPresenter().OnFinishMixingPowder()
        .Where(_ => this.BowlType == BowlType.Mix)
        .Subscribe(_ =>
        {
          this.OnFinishMixingPowder();
          return;
        }).AddTo(this);
    }

    // 指を粉が入っている鉢に入れた時のアニメーションを再生する
    private void PlayMixPowderFingerOverAnimator()
    {
      this.MixPowder.SetTrigger(AnimatorParameterName.DispensePowder.MixPowder.OnFingerOver.ToString());
    }

    // 指を粉が入っている鉢から出した時のアニメーションを再生する
    private void PlayMixPowderFingerOutAnimator()
    {
      this.MixPowder.SetTrigger(AnimatorParameterName.DispensePowder.MixPowder.OnFingerOut.ToString());
    }

    /// <summary>
    /// Stops the mixing sound, resets the animator to Idle, then plays the mixed-powder timeline,
    /// in that order.
    /// </summary>
    private void OnFinishMixingPowder()
    {
      this.AudioSource.Stop();
      this.MixPowder.SetTrigger(AnimatorParameterName.DispensePowder.MixPowder.Idle.ToString());
      this.GetPresenter().PlayMixedPowderTimeline();
    }
  }
}
