/*
 * Moves this panel between two anchored positions whenever the presenter reports a content
 * position, tweening only y. It plays this object's audio clip on each report.
 */
using CAFU.Core.Presentation.View;
using ExtraUniRx;
using JalsaTia.Top.Application.Enumerate;
using UniRx;
using UnityEngine;

namespace JalsaTia.Top.Presentation.View.Main
{
    public class Content : MonoBehaviour, IView
    {
        //==================================
        // Class method
        //==================================

        private void Start()
        {
            var rectTransform = GetComponent<RectTransform>();
            var audioSource = GetComponent<AudioSource>();

            // Lower is the layout position at Start, and Upper is ContentSlideDistance less on y.
            // For example, a start y of 0 and a distance of 100 give an Upper y of -100.
            var positionMap = new System.Collections.Generic.Dictionary<ContentPosition, Vector2>
            {
                { ContentPosition.Lower, rectTransform.anchoredPosition },
                { ContentPosition.Upper, rectTransform.anchoredPosition - new Vector2(0.0f, Application.Constant.ContentSlideDistance) }
            };

            this.GetPresenter().OnChangeContentPositionAsObservable
                .IsNotDefault()
                .SelectMany(x => UniRx.ObservableTween.Tween(rectTransform.anchoredPosition.y, positionMap[x].y, Application.Constant.ContentSlideDuration))
                .Subscribe(y => { GetComponent<RectTransform>().anchoredPosition = new Vector2(GetComponent<RectTransform>().anchoredPosition.x, y); });

            // The sound has no IsNotDefault filter, so it also plays for the default value.
            this.GetPresenter().OnChangeContentPositionAsObservable
                .Subscribe(_ => { audioSource.Play(); });
        }
    }
}
