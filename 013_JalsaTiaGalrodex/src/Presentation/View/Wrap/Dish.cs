/*
 * Shows the current round's dish. It instantiates the dish model's prefab as a child, sets its
 * sprite and reports its sizeDelta to the presenter, and rebuilds it on every round change. At
 * round start it moves the dish's PolygonCollider2D points into root-canvas space and hands them
 * to OnDishSet.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using CAFU.Core;
using CAFU.Core.Presentation.View;
using System.Linq;
using JalsaTia.Galrodex.Domain.Model;

namespace JalsaTia.Galrodex.Presentation.View.Wrap {

  public class Dish : MonoBehaviour, IView {

    RectTransform RectTrans { get; set; }

    GameObject DishGO { get; set; }

    void Awake() {
      RectTrans = GetComponent<RectTransform>();
      ChangeDish();

      this.GetPresenter().OnRoundJustChangedAsObservable().Subscribe( _ => {
        ChangeDish();
      } ).AddTo( this );

      this.GetPresenter().OnRoundBeginAsObservable().Subscribe( _ => {
        // polygonCollider2D?.sizeがScaleの影響を受けないので調整する
        Vector2 dishRectTransScale = DishGO.transform.localScale;
        Vector3 canvasPos = transform.TransformPoint( transform.localPosition );
        // The offset between this transform's position in root-canvas space and its local
        // position. It is added to every collider point so that points local to the dish end up
        // relative to the canvas.
        Vector2 canvasPosGap = transform.root.GetComponent<Canvas>().GetComponent<RectTransform>().InverseTransformPoint( canvasPos ) - transform.localPosition;
        // Points are scaled by the dish's localScale first. For example, point (10, 4) at scale
        // (2, 2) with an offset of (5, 0) becomes (25, 8).
        Vector2[] polygonPoints = DishGO.GetComponent<PolygonCollider2D>().points.Select( p => p = p * dishRectTransScale + canvasPosGap ).ToArray();
        this.GetPresenter().OnDishSet( polygonPoints );
      }).AddTo( this );
    }

    void ChangeDish() {
      // Destroy only takes effect at the end of the frame, so the reference is cleared here before
      // the replacement is created.
      if( DishGO != null ) {
        Destroy( DishGO );
        DishGO = null;
      }

      IDishModel dishModel = this.GetPresenter().GetCurrentDishModel();
      DishGO = Instantiate( dishModel.Prefab, transform );
      DishGO.GetComponent<Image>().sprite = dishModel.Sprite;

      // Every dish prefab must carry a PolygonCollider2D, because the round-begin handler reads
      // its points.
      if( DishGO.GetComponent<PolygonCollider2D>() == null ) {
        throw new System.NullReferenceException( "Dish doesn't attached PolygonCollider2D component." );
      }

      this.GetPresenter().OnDishChanged( DishGO.GetComponent<RectTransform>().sizeDelta );
    }
  }
}
