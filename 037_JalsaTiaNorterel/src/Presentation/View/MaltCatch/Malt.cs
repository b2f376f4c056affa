/*
 * A falling item in the catch game. Initialize must run before anything else: it stores the model,
 * gives the object a steady downward speed, and applies the model's sprite, size and animator
 * controller. It also destroys the object when the animation dispatcher signals an end. AddPoint
 * adds the model's points to the point presenter and freezes the item while its "Clear" animation
 * plays.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using CAFU.Point.Presentation.Presenter;
using JalsaTia.Norterel.Domain.Model;
using JalsaTia.Norterel.Presentation.Prototype.View.Common;
using JalsaTia.Norterel.Utility;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityModule.AnimationEventDispatcher;

namespace JalsaTia.Norterel.Presentation.View.MaltCatch
{
    [RequireComponent(typeof(RectTransform))]
    public class Malt : MonoBehaviour, IView
    {
        public Image Image;
        public BoxCollider2D Collider;
        public ObjectDisposable ObjectDisposable;
        public List<GameObject> Effects;

        public IObservable<GameObject> OnDismissAsObservable
        {
            get { return ObjectDisposable.OnDismissAsObservable; }
        }

        private MaltModel Model { get; set; }
        private ObjectConstantMove ConstantMove;

        public Application.MaltType Type
        {
            get { return Model.Type; }
        }

        public void Initialize(MaltModel model)
        {
            Model = model;
            ConstantMove = gameObject.AddOrGetComponent<ObjectConstantMove>();
            // Speed is negated so the item falls: a model speed of 3 gives a move of (0, -3, 0).
            ConstantMove.ConstantSpeed = new Vector3(0, -model.Speed, 0);
            Image.sprite = model.Sprite;
            // One size is applied to the root, the image and the collider, so the hit area matches
            // what is drawn.
            GetComponent<RectTransform>().sizeDelta = model.SpriteSize;
            Image.GetComponent<RectTransform>().sizeDelta = model.SpriteSize;
            Collider.size = model.SpriteSize;
            var animator = GetComponent<Animator>();
            animator.runtimeAnimatorController = model.RuntimeAnimatorController;
            // The effect objects show only for the Many type.
            Effects.ForEach(x => x.SetActive(Type == Norterel.Application.MaltType.Many));
            // When the dispatcher's end event fires, the object is destroyed rather than returned
            // to the pool.
            GetComponent<GeneralDispatcher>()
                .OnDispatchEndAsObservable()
                .Subscribe(_ => {
                    Destroy(gameObject);
                });
        }

        public void AddPoint()
        {
            // Ignores a hit that arrives before Initialize has set the model.
            if (Model == null)
            {
                return;
            }

            // ConstantMove.enabled also acts as an already-scored flag. PlayPointAnimation turns
            // it off, so a second trigger hit on the same malt adds nothing. A model with
            // IsCorrect false never scores.
            if (!Model.IsCorrect || !ConstantMove.enabled)
            {
                return;
            }

            this.GetPresenter<IPointPresenter>().AddPoint(Model.Point);
            PlayPointAnimation();
        }

        private void PlayPointAnimation()
        {
            ConstantMove.enabled = false;
            GetComponent<Animator>().SetTrigger("Clear");
        }
    }
}
