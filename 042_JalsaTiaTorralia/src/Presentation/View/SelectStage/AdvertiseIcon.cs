/*
 * Shows an advertisement icon on the stage select screen. Each banner model from the presenter has
 * its icon loaded, and each loaded texture is put on the RawImage and revealed with the "Show"
 * trigger. Presses play this object's AudioSource and ask the presenter to perform the banner
 * click.
 */
using JalsaTia.Common.Advertise.Domain.Model;
using CAFU.Core.Presentation.View;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Torralia.Presentation.View.SelectStage
{
  /// <summary>
  /// Advertise icon.
  /// </summary>
  [RequireComponent ( typeof ( AudioSource ) )]
  public class AdvertiseIcon : UIBehaviour, IView
  {
    #region Private const

    private const string TRIGGER_NAME_SHOW = "Show";
    /// <summary>
    /// The ThrottleFirst window: once a press passes, any press within the next 1.0 s is dropped.
    /// Presses at 0, 0.5 and 1.2 s let through the first and the last.
    /// </summary>
    private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1.0f;
    #endregion

    #region MonoBehaviour

    /// <summary>
    /// Start this instance.
    /// </summary>
    protected override void Start ()
    {
      base.Start ();
      StartObservingGetBannerModel ();
    }

    #endregion

    #region Private

    private void StartObservingGetBannerModel ()
    {
      // 広告モデルを取得したらその画像を表示する
      this.GetPresenter ().GetBannerModelAsObservable ()
          .SelectMany ( ( IBannerModel bannerModel ) =>
          {
            return bannerModel.LoadIconAsObservable ();
          } )
          .Subscribe ( ( Texture texture ) =>
          {
            // This is the only place the image is enabled, so it stays as set in the scene until a
            // texture arrives.
            GetComponent< RawImage >().enabled = true;
            GetComponent< RawImage >().texture = texture;
            GetComponent< Animator >().SetTrigger ( TRIGGER_NAME_SHOW );
          } );

      // 広告アイコンを押したら遷移する
      this.OnPointerDownAsObservable ()
          .Where ( _ => this.GetPresenter ().ButtonAdvertiseEnabled )
          .ThrottleFirst ( TimeSpan.FromSeconds ( DURATION_SECONDS_ACTIVATE_BUTTON ) ) // avoid multiple raycasting
          .Subscribe ( _ =>
          {
            this.GetComponent< AudioSource > ().Play ();
            this.GetPresenter ().PerformBannerClick ();
          } );
    }
    #endregion
  }
}
