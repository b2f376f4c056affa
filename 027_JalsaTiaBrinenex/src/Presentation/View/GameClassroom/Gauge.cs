/*
 * Moves this gauge down in proportion to the presenter's timer value, measured against a fixed
 * 60-second scale.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Brinenex.Presentation.View.GameClassroom
{
    /// <summary>
    /// GameClassroom ゲージ
    /// </summary>
    public class Gauge : UIBehaviour, IView
    {
        const float MAX_TIME = 60f;
        float maxHeight;
        
        protected override void Start()
        {
            Render();
        }
        
        void Render()
        {
            // Height is read once at Start, and every timer update uses this cached value.
            maxHeight = GetComponent<RectTransform>().rect.height;
            
            this.GetPresenter().OnChangeTimerAsObservable()
                .Subscribe(time =>
                {
                    // Example: with time 15 and height 400, ratio is 0.25 and the anchored y
                    // becomes -100. Time 60 shifts it by the full height.
                    var ratio = time / MAX_TIME;
                    var y = maxHeight * ratio * -1;
                    var v2 = GetComponent<RectTransform>().anchoredPosition;
                    v2.y = y;
                    GetComponent<RectTransform>().anchoredPosition = v2;
                })
                .AddTo(this);
        }
    }
}
