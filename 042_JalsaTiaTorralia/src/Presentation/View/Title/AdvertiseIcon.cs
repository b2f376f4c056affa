/*
 * Shows the title screen's advertisement icon. Each banner model the presenter emits has its icon
 * texture loaded; the icon is then revealed and animated in. Pressing it opens the advertisement
 * scene when the presenter allows it.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Domain.Model;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;

namespace JalsaTia.Torralia.Presentation.View.Title
{
  /// <summary>
  /// タイトル画面のアドバタイズアイコン
  /// </summary>
  public class AdvertiseIcon : UIBehaviour, IView
  {
    #region Animtaor trigger name
    // Animator triiger name
    // ===========================================================
    /// <summary>お知らせ表示</summary>
    private const string TRIGGER_NAME_SHOW = "Show";
    #endregion

    protected override void Start()
    {
      base.Start();

      this.StartObservingGetBannerModel();
    }

    #region StartObserving / 監視開始

    /// <summary>
    /// 広告モデルの取得の監視を開始する
    /// </summary>
    private void StartObservingGetBannerModel()
    {
      // SelectMany follows the icon load of every emitted banner model, so any later model
      // replaces the texture and replays the Show trigger.
      this.GetPresenter().GetBannerModelAsObservable()
          .SelectMany((IBannerModel bannerModel) =>
          {
            return bannerModel.LoadIconAsObservable();
          })
          .Subscribe((Texture texture) =>
          {
            this.GetComponent<RawImage>().enabled = true;

            this.GetComponent<RawImage>().texture = texture;
            this.GetComponent<Animator>().SetTrigger(AdvertiseIcon.TRIGGER_NAME_SHOW);
          });

      // ButtonAdvertiseEnabled is checked at press time, with no tap confirmation or throttle, so
      // each press made while it is on requests the scene.
      this.OnPointerDownAsObservable()
          .Where(_ => this.GetPresenter().ButtonAdvertiseEnabled)
          .Subscribe(_ =>
          {
            //アドバタイズロード
            this.GetPresenter().LoadTitleAdvertiseScene();
          });
    }
    #endregion
  }
}
