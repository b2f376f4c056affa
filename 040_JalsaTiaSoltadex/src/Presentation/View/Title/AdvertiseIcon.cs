/*
 * Shows a title-screen advertisement icon once the advertise presenter delivers a banner model and
 * its icon texture, then plays the "Show" animation. Pressing the icon asks the same presenter to
 * load the advertisement title scene.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Domain.Model;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using UniRx.Triggers;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.Title
{
  public class AdvertiseIcon : UIBehaviour, IView
  {
    /// <summary>
    ///   広告表示トリガーのプロパティ名
    /// </summary>
    private const string TRIGGER_NAME_SHOW = "Show";

    protected override void Start()
    {
      /// <summary>
      /// Inspector上でAdvertiseEventActivationHandlerを設定し、自身を登録する
      /// Start()のなるべく早いタイミングで有効化しないと、OnPointerDownAsObservableが正しく動かない
      /// </summary>
      this.RegisterEventActivationHandler(true);

      base.Start();

      // Each banner model that is emitted is flattened into its icon load, so every texture that
      // arrives is applied. AddTo(this) disposes the subscription when this component's object is
      // destroyed.
      this.GetPresenter<ITitleAdvertiseLoadablePresenter>()
        .GetBannerModelAsObservable()
        .SelectMany(bannerModel => bannerModel.LoadIconAsObservable())
        .Subscribe(texture =>
        {
          // 広告アイコンを表示
          var rawImage = GetComponent<RawImage>();
          rawImage.texture = texture;
          // Turning on raycastTarget lets the image take pointer hits, such as the press handled
          // below.
          rawImage.raycastTarget = true;

          // アニメーターを有効化
          var animator = GetComponent<Animator>();
          animator.SetTrigger(TRIGGER_NAME_SHOW);
        })
        .AddTo(this);


      this.OnPointerDownAsObservable()
        .Subscribe(_ =>
        {
          // 広告タイトルシーンへ遷移
          this.GetPresenter<ITitleAdvertiseLoadablePresenter>()
            .LoadTitleAdvertiseScene();
        })
        .AddTo(this);
    }
  }
}
