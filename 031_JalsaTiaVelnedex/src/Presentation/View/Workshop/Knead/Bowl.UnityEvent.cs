/*
 * Handles the kneading bowl. After the presenter reports the bowl is initialized, it registers
 * with EventActivator, deactivates it, and turns drag motion into knead score. The presenter's
 * mix-finish stream then activates EventActivator, and its mix and clear streams deactivate it.
 * Dropped Ingredient objects are forwarded to the presenter only between the first ingredient
 * initialization and the first mix-finish event.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using JalsaTia.Velnedex.Presentation.Presenter.Workshop;
using JalsaTia.Velnedex.Presentation.Presenter.Index;
using JalsaTia.Velnedex.Domain.Model;
using JalsaTia.Velnedex.Domain.Enumerates;
using UnityModule;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.Projects;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Knead
{
    public class Bowl : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        /// <summary>
        /// Holds the pointer delta of the previous drag event, not a screen position; a zero value
        /// means there is no earlier delta to compare against.
        /// </summary>
        Vector2 lastPos;

        //-------------
        // MonoBehaviour
        //-------------
        protected override void Start()
        {
            base.Start();

            // The drag and presenter-event subscriptions are created only inside this handler, so
            // dragging adds no score before the bowl is initialized.
            this.GetPresenter().InitializedBowlAsObservable()
                .Subscribe(x =>
                {
                    this.RegisterEventActivationHandler<Graphic>();
                    Singleton<EventActivator>.Instance.Deactivate();

                    // ドラッグしたとき
                    this.OnDragAsObservable()
                        .Subscribe(OnDrag)
                        .AddTo(this);

                    // 捏ね終わった時
                    this.GetPresenter().BowlMixFinishAsObservable()
                        .Subscribe(_ =>
                        {
                            Singleton<EventActivator>.Instance.Activate();
                        })
                        .AddTo(this);

                    this.GetPresenter().BowlMixAsObservable()
                        .Subscribe(_ =>
                        {
                            Singleton<EventActivator>.Instance.Deactivate();
                        })
                        .AddTo(this);

                    this.GetPresenter().BowlClearAsObservable()
                        .Subscribe(_ =>
                        {
                            Singleton<EventActivator>.Instance.Deactivate();
                        })
                        .AddTo(this);
                })
                .AddTo(this);

            this.OnDropAsObservable()
                .SkipUntil(this.GetPresenter().InitializedIngredientAsObservable()) // 材料がセットされるまで待つ
                .TakeUntil(this.GetPresenter().BowlMixFinishAsObservable())       // 捏ね終わったら終了
                .Subscribe(OnDrop)
                .AddTo(this);
        }


        //-------------
        // Private
        //-------------
        void OnDrag(PointerEventData pointerEventData)
        {
            // 捏ねる
            if (lastPos != default(Vector2))
            {
                // The score is how much the delta changed between two drag events, so a steady
                // stroke adds little and a change of direction adds more. For example, a previous
                // delta of (3,0) followed by (0,4) adds 5. A zero delta stores zero, which makes
                // the next event skip scoring.
                var score = Vector2.Distance(lastPos, pointerEventData.delta);
                this.GetPresenter().AddKneadScore(score);
            }
            lastPos = pointerEventData.delta;
        }

        /// <summary>
        /// 材料を入れる
        /// </summary>
        void OnDrop(PointerEventData pointerEventData)
        {
            // The dragged object's Ingredient component supplies the serialized Type that the
            // presenter receives.
            var dropObj = pointerEventData.pointerDrag;
            var ingredient = dropObj.GetComponent<Ingredient>();

            this.GetPresenter().IngredientInBowl(ingredient.Type);
        }
    }
}
