/*
 * The film strip the player pulls out and cuts. It starts inactive. When pulling begins it shows,
 * and each frame its width follows the pointer. When pulling ends it reports its width through
 * OnPulledFilm. A failed set rolls it back and destroys it, while a successful set stops it
 * listening for failures. On the first cut it moves under the transform passed to
 * SetParentAfterCutting and reports its rect in canvas space. A round change destroys it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.View;
using static UniRx.ObservableTween;
using EaseEnum = UniRx.ObservableTween.EaseType;

namespace JalsaTia.Galrodex.Presentation.View.Wrap {
  [RequireComponent( typeof( Image ) )]
  public class Film : MonoBehaviour, IView {
    
    RectTransform RectTrans { get; set; }

    Image Image { get; set; }

    Vector2 FirstPos { get; set; }

    RectTransform ParentRectTrans { get; set; }

    Transform ParentTransAfterCutting { get; set; }

    /// <summary>
    /// Subscription handles are kept so that the cut and set handlers can drop particular streams
    /// while the rest stay live.
    /// </summary>
    IDisposable BeginPullingFilmStream;

    IDisposable EndPullingFilmStream;

    IDisposable PullingFilmStream;

    IDisposable SetFilmStream;

    IDisposable SetFilmFailedStream;

    void Start() {
      // Deactivating does not stop the rest of Start from running, so the subscriptions below are
      // still made. StartPulling reactivates the object.
      gameObject.SetActive(false);

      RectTrans = GetComponent<RectTransform>();
      Image = GetComponent<Image>();
      FirstPos = RectTrans.anchoredPosition;
      ParentRectTrans = (RectTransform)RectTrans.parent;

      BeginPullingFilmStream = this.GetPresenter().OnBeginPullingFilmAsObservable().Subscribe( _ => {
        StartPulling();
      } ).AddTo( this );

      EndPullingFilmStream = this.GetPresenter().OnEndPullingFilmAsObservable().Subscribe( _ => {
        StopPulling();
      } ).AddTo( this );

      // After a successful set, both set-related subscriptions are dropped, so a later failure no
      // longer rolls this strip back.
      SetFilmStream = this.GetPresenter().OnSetFilmAsObservable().Subscribe( _ => {
        SetFilmFailedStream.Dispose();
        SetFilmStream.Dispose();
      } ).AddTo( this );

      SetFilmFailedStream = this.GetPresenter().OnSetFilmFailedAsObservable().Subscribe( _ => {
        RollBack();
      } ).AddTo( this );

      // First() makes the cut handling run only once.
      this.GetPresenter().OnCutFilmAsObservable().First().Subscribe( _ => {
        BeginPullingFilmStream.Dispose();
        EndPullingFilmStream.Dispose();
        PullingFilmStream.Dispose();

        // The parent comes from SetParentAfterCutting, which is expected to have been called
        // before the first cut.
        RectTrans.SetParent( ParentTransAfterCutting );
        RectTrans.SetAsLastSibling();
        Vector3 canvasPos = transform.TransformPoint( transform.localPosition );
        Vector2 canvasPosGap = transform.root.GetComponent<Canvas>().transform.InverseTransformPoint( canvasPos ) - transform.localPosition;
        // The rect is local to the strip. Each edge is shifted by the same canvas offset Dish
        // applies to its collider points, so the presenter receives both shapes in one space.
        Rect rect = RectTrans.rect;
        rect.xMin += canvasPosGap.x;
        rect.xMax += canvasPosGap.x;
        rect.yMin += canvasPosGap.y;
        rect.yMax += canvasPosGap.y;
        this.GetPresenter().OnFilmCut( rect );
      } ).AddTo( this );

      this.GetPresenter().OnRoundJustChangedAsObservable().Subscribe( _ => {
        Destroy( gameObject );
      } ).AddTo( this );

      this.GetPresenter().OnInitFilm();
    }

    public void SetParentAfterCutting( Transform parent ) {
      ParentTransAfterCutting = parent;
    }

    void StartPulling() {
      gameObject.SetActive( true );

      Vector2 posInMask = Vector2.zero;
      Vector2 sizeDelta = RectTrans.sizeDelta;
      // Width equals the pointer's local x inside the parent: a pointer at x = 150 gives a strip
      // 150 wide.
      PullingFilmStream = this.UpdateAsObservable().Subscribe( _ => {
        RectTransformUtility.ScreenPointToLocalPointInRectangle( ParentRectTrans, Input.mousePosition, Camera.main, out posInMask );
        sizeDelta.x = posInMask.x;
        RectTrans.sizeDelta = sizeDelta;
      } ).AddTo( this );
    }

    void StopPulling() {
      // The ?. allows an end event that arrives before any pull has started.
      PullingFilmStream?.Dispose();
      this.GetPresenter().OnPulledFilm( RectTrans.rect.width );
    }

    void RollBack() {
      // The duration is 0.005 s per unit of width, so a 200-wide strip rolls back in 1 s.
      Tween( RectTrans.sizeDelta.x, 0f, 0.005f * RectTrans.sizeDelta.x, EaseEnum.OutBack ).Subscribe( width => {
        Vector2 sizeDelta = RectTrans.sizeDelta;
        sizeDelta.x = width;
        RectTrans.sizeDelta = sizeDelta;
      }, () => {
        this.GetPresenter().OnRollBackFaildFilm();
        Destroy( gameObject );
      } );
    }
  }
}
