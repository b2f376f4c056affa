/*
 * Runs the two-stage drilling sequence: tapping the first marker plays the step-one timeline,
 * whose start reveals the hollow and slides the drill to its first stop, and whose stop reveals
 * the second marker; clicking that marker plays step two, which slides the drill to its final stop
 * and then asks the presenter for the next scene. Timelines are fetched from the presenter by
 * name, and all motion is linear interpolation on the drill's anchored position.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using TimelineName = JalsaTia.Renbevia.Application.Enumerates.TimelineName.MiningGasDrill;

namespace JalsaTia.Renbevia.Presentation.View.MiningGasDrill
{
    public class Drill : MonoBehaviour, IView
    {
        [SerializeField] private Vector2 startPosition;
        [SerializeField] private Vector2 endPosition1;
        [SerializeField] private Vector2 endPosition2;
        [SerializeField] private Image marker1;
        [SerializeField] private Image marker2;
        [SerializeField] private GameObject hollow;
        /// <summary>
        /// Tween lengths in seconds, limited to 0–5 in the Inspector.
        /// </summary>
        [SerializeField] [Range(0, 5)] private float trackDurationStepOne;
        [SerializeField] [Range(0, 5)] private float trackDurationStepTwo;
        
        private Vector2 StartPosition => startPosition;
        private Vector2 EndPosition1 => endPosition1;
        private Vector2 EndPosition2 => endPosition2;
        private Image Marker1 => marker1;
        private Image Marker2 => marker2;
        private GameObject Hollow => hollow;
        private RectTransform RectTransform { get; set; }
        private float TrackDurationStepOne => trackDurationStepOne;
        private float TrackDurationStepTwo => trackDurationStepTwo;

        private void Awake()
        {
            RectTransform = GetComponent<RectTransform>();
        }

        private void Start()
        {
            // Disabling the Image after the single accepted press keeps the marker from being seen
            // or hit again while its GameObject stays active.
            Marker1.OnPointerDownAsObservable()
                .First()
                .Subscribe(_ =>
                {
                    Marker1.enabled = false;
                    this.GetPresenter().GetPlayableDirector(TimelineName.DrillStepOne).Play();
                });
            
            // Marker2 reacts to a full click, not a press; its handler is attached now, and the
            // marker's GameObject is set active when step one stops.
            Marker2.OnPointerClickAsObservable()
                .First()
                .Subscribe(_ =>
                {
                    Marker2.enabled = false;
                    this.GetPresenter().GetPlayableDirector(TimelineName.DrillStepTwo).Play();
                });

            this.GetPresenter().GetPlayableDirector(TimelineName.DrillStepOne)
                .OnBehaviourPlayAsObservable()
                .Subscribe(_ =>
                {
                    DrillGasStepOne();
                });
            
            this.GetPresenter().GetPlayableDirector(TimelineName.DrillStepOne)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    Marker2.gameObject.SetActive(true);
                });
            
            this.GetPresenter().GetPlayableDirector(TimelineName.DrillStepTwo)
                .OnBehaviourPlayAsObservable()
                .Subscribe(_ =>
                {
                    DrillGasStepTwo();
                });
        }

        /// <summary>
        /// Linear blend: from (0, 0) to (0, -200) at rate 0.25 gives (0, -50).
        /// </summary>
        private Vector2 CalcPosition(Vector2 startPosition, Vector2 endPosition, float rate)
        {
            return startPosition + (endPosition - startPosition) * rate;  
        }

        private void DrillGasStepOne()
        {
            Hollow.SetActive(true);
            this.GetPresenter().GetPlayableDirector(TimelineName.DrillStepOne).Play();
            // Linear easing moves the drill at a constant speed from StartPosition to
            // EndPosition1; AddTo ends the tween if the drill is destroyed.
            ObservableTween.Tween(0.0f, 1.0f, TrackDurationStepOne, ObservableTween.EaseType.Linear, ObservableTween.LoopType.None, null)
                .Subscribe(rate =>
                {
                    RectTransform.anchoredPosition = CalcPosition(StartPosition, EndPosition1, rate);
                })
                .AddTo(this);
        }

        /// <summary>
        /// The presenter's TranstionToNextScene is passed to the tween, tying the scene change to
        /// this second slide.
        /// </summary>
        private void DrillGasStepTwo()
        {
            this.GetPresenter().GetPlayableDirector(TimelineName.DrillStepTwo).Play();
            ObservableTween.Tween(0.0f, 1.0f, trackDurationStepTwo, ObservableTween.EaseType.Linear, ObservableTween.LoopType.None, this.GetPresenter().TranstionToNextScene)
                .Subscribe(rate =>
                {
                    RectTransform.anchoredPosition = CalcPosition(EndPosition1, EndPosition2, rate);
                })
                .AddTo(this);
        }
    }
}
