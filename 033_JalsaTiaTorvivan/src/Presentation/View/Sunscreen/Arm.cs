/*
 * Lets the player drag an arm sideways after the PutCreamOn timeline finishes, and starts the
 * SpreadOut timeline when the arm reaches the right-hand limit. The Image's raycastTarget is the
 * shared switch. It is false from Start, true once PutCreamOn stops, and false again when the
 * limit is hit, so both drag streams act only in that window.
 */
using System;
using CAFU.Timeline.Presentation.Presenter;
using Extensions;
using JalsaTia.Torvivan.Data.Entity;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Torvivan.Presentation.View.Sunscreen
{
    [RequireComponent(typeof(Image), typeof(Animator), typeof(AudioSource))]
    public class Arm : UIBehaviour, Common.Button.Presentation.View.IButtonView
    {
        //----------------------------
        // Constants
        //----------------------------
        const float PLAY_NEXT_THRESHOLD_POSITION_X = 100f;

        const float PLAY_DRAG_SE_INTERVAL_MILL_SECONDS = 500f;

        //----------------------------
        // Properties
        //----------------------------
        Vector2 basePosition { get; set; }

        //----------------------------
        // MonoBehaviour methods
        //----------------------------
        protected override void Start()
        {
            base.Start();

            // ドラッグ可能かをリアクティブプロパティ化すると、ドラッグ中に値が変わると配信できないので rayCastTarget を使う。
            GetComponent<Image>().raycastTarget = false;
            // PutCreamOn is started by PutCreamGuide. Its stop also records the arm's resting
            // position, which UpdatePosition uses as the left clamp.
            this.GetPresenter().GetPlayableDirector(Domain.Enumerates.TimelineName.Sunscreen.PutCreamOn).OnBehaviourStopAsObservable().Subscribe(_ =>
            {
                GetComponent<Image>().raycastTarget = true;
                GetComponent<Animator>().enabled = false;
                basePosition = transform.localPosition;
            }).AddTo(this);

            // Each enabled drag moves the arm first and then tests it. Since UpdatePosition caps x
            // at 100, the test passes once the arm is pinned there. That turns off further drags
            // and plays SpreadOut, whose stop Controller turns into the game transition.
            this.OnDragAsObservable().Where(_ => GetComponent<Image>().raycastTarget).Do(UpdatePosition).Where(position => transform.localPosition.x >= PLAY_NEXT_THRESHOLD_POSITION_X).Subscribe(_ =>
            {
                GetComponent<Image>().raycastTarget = false;
                GetComponent<Animator>().enabled = true;
                this.GetPresenter().GetPlayableDirector(Domain.Enumerates.TimelineName.Sunscreen.SpreadOut).Play();
            }).AddTo(this);

            // ThrottleFirst plays on the first drag event and then ignores events for 500 ms.
            // Drags at 0, 200 and 600 ms give sounds at 0 and 600.
            this.OnDragAsObservable().Where(_ => GetComponent<Image>().raycastTarget).ThrottleFirst(TimeSpan.FromMilliseconds(PLAY_DRAG_SE_INTERVAL_MILL_SECONDS)).Subscribe(_ =>
            {
                GetComponent<AudioSource>().Play();
            }).AddTo(this);
        }

        void UpdatePosition(PointerEventData eventData)
        {
            Vector2 updatedPosition = transform.localPosition;
            updatedPosition.x += eventData.delta.x;
            // With basePosition.x = -40, x 80 plus delta 35 gives 115, which is capped to 100. X
            // -30 plus delta -20 gives -50, which is raised to -40. Max runs last, so a base above
            // 100 wins.
            updatedPosition.x = Mathf.Min(updatedPosition.x, PLAY_NEXT_THRESHOLD_POSITION_X);
            updatedPosition.x = Mathf.Max(updatedPosition.x, basePosition.x);
            transform.localPosition = updatedPosition;
        }
    }
}
