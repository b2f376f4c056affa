/*
 * Draws the evaluation bar and its star markers. At start, each star is placed along the bar at
 * its time threshold from the evaluation model. The bar then shrinks as the timer reports rising
 * seconds. Whenever the star count changes, stars whose active state differs from the new count
 * are tweened to zero scale and deactivated.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UnityEngine.Playables;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Galrodex.Presentation.View.Wrap {
  public class EvaluationTimer : MonoBehaviour, IView {

    [SerializeField]
    Image barImage;

    [SerializeField]
    Image[] stars;

    /// <summary>
    /// The number of seconds the full bar width stands for. Both star positions and the bar width
    /// are mapped linearly against it.
    /// </summary>
    const float MaxBarTime = 120f;

    public Image BarImage => barImage;

    public Image[] Stars => stars;

    float OriginalWidth { get; set; }

    void Start() {
      OriginalWidth = barImage.rectTransform.sizeDelta.x;
      for( int i = 0; i < Stars.Length; i++ ) {
        var model = this.GetPresenter().GetWrapEvaluationModel();
        // Index 0, and any index above 4, keeps MaxBarTime as its threshold.
        float time = MaxBarTime;
        var rect = Stars[i].rectTransform;
        switch( i ) {
          case 1:
            time = model.Star2Seconds;
            break;
          case 2:
            time = model.Star3Seconds;
            break;
          case 3:
            time = model.Star4Seconds;
            break;
          case 4:
            time = model.Star5Seconds;
            break;
        }
        // x is measured from the bar's center. With a 400-wide bar and a 30 s threshold: 400 / 2 −
        // 400 / 120 × 30 = 100.
        rect.anchoredPosition = new Vector2( OriginalWidth / 2f - OriginalWidth / MaxBarTime * time, rect.anchoredPosition.y );
      }

      this.GetPresenter().OnTimerAsObservable().Subscribe( time => {
        // A time of 0 gives the full width and 120 gives zero width; past 120 the ratio goes
        // negative.
        float ratio = 1f - time / MaxBarTime;
        BarImage.rectTransform.sizeDelta = new Vector2( ratio * OriginalWidth, BarImage.rectTransform.sizeDelta.y );
      } ).AddTo( this );

      this.GetPresenter().OnEvaluationChangedAsObservable().Subscribe( evaluationStars => {
        for( int i = 0; i < stars.Length; i++ ) {
          // Star i counts as earned when i + 1 ≤ evaluationStars. With 3 earned, active stars at
          // indices 3 and 4 shrink over 0.5 s with an InBack ease and are then deactivated.
          if( stars[i].gameObject.activeSelf != ( ( i + 1 ) <= evaluationStars ) ) {
            Transform starTrans = stars[i].transform;
            ObservableTween.Tween( starTrans.localScale, Vector3.zero, 0.5f, ObservableTween.EaseType.InBack ).Subscribe( scale => {
              starTrans.localScale = scale;
            }, () => {
              starTrans.gameObject.SetActive( false );
            } ).AddTo( this );
          }
        }
      } ).AddTo( this );
    }
  }
}
