/*
 * A falling item in the ziploc game, moved by Rigidbody2D physics, that either drops into a ziploc
 * or bounces off it. The spawner calls Init right after instantiation to set the sprite, whether
 * the item is correct, and a bottom cutoff; a per-frame check destroys the item once its anchored
 * y reaches that cutoff. Presenter timer pause and resume events freeze the body and then restore
 * its saved velocities. A trigger with a Ziploc tweens a correct item into the ziploc's container
 * and reports GotCorrectItem; a solid collision with a Ziploc knocks an incorrect item aside and
 * reports GotIncorrectItem.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Galrodex.Domain.Model;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Galrodex.Presentation.View.Ziploc
{
    [RequireComponent(typeof(Image))]
    [RequireComponent(typeof(Rigidbody2D))]
    [RequireComponent(typeof(Collider2D))]
    public class ZiplocItem : MonoBehaviour, IView
	{
        /// <summary>
        /// Init stops this effect on incorrect items, and Pause clears it.
        /// </summary>
        [SerializeField]
        private ParticleSystem particleSystem;
        public ParticleSystem ParticleSystem { get { return particleSystem; } }

        public RectTransform RectTrans { get; private set; }
        private Image Image { get; set; }
        private Rigidbody2D Rigid { get; set; }
        /// <summary>
        /// Every Collider2D on the object, gathered in Awake so all of them can be switched off
        /// once the item meets a ziploc.
        /// </summary>
        private Collider2D[] Colliders { get; set; }

        /// <summary>
        /// Set by Init; picks the trigger path for correct items or the collision path for
        /// incorrect ones.
        /// </summary>
        private bool Correct { get; set; }
        /// <summary>
        /// Anchored y at or below which the item destroys itself; holds 0 until Init sets it.
        /// </summary>
        private float DissappearPointY { get; set; }
        /// <summary>
        /// Saved by Pause and written back by Resume.
        /// </summary>
        private Vector3 VelocityWhenPause { get; set; }
        private float AngularVelocityWhenPause { get; set; }


        private void Awake()
        {
            RectTrans = GetComponent<RectTransform>();
            Image = GetComponent<Image>();
            Rigid = GetComponent<Rigidbody2D>();
            Colliders = GetComponents<Collider2D>();

            // Checked each frame, so the item is removed on the first frame its anchored y reaches
            // the cutoff.
            this.UpdateAsObservable()
                .Select(_ => RectTrans.anchoredPosition.y)
                .Where(y => y <= DissappearPointY)
                .Subscribe(_ => Destroy(gameObject))
                .AddTo(this);

            // Timer pause freezes the item and timer resume restores its motion.
            this.GetPresenter().OnTimerPauseAsObservable()
                .Subscribe(_ => Pause())
                .AddTo(this);
            this.GetPresenter().OnTimerResumeAsObservable()
                .Subscribe(_ => Resume())
                .AddTo(this);
        }

        /// <summary>
        /// Example: a cutoff of -500 and a centred pivot with height 120, so rect.yMin is -60, give
        /// DissappearPointY = -560; the item is removed when its pivot reaches -560, which puts its
        /// top edge at -500, fully below the cutoff.
        /// </summary>
        public void Init(IZiplocItemModel ziplocItemModel, bool correct, float dissappearPointY)
        {
            Image.sprite = ziplocItemModel.Sprite;
            // SetNativeSize resizes the rect to the sprite, so it must run before rect.yMin is
            // read for the cutoff below.
            Image.SetNativeSize();

            Correct = correct;
            // Incorrect items show no particles.
            if (!Correct)
                ParticleSystem.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);

            DissappearPointY = dissappearPointY + RectTrans.rect.yMin;
        }

        /// <summary>
        /// Saves both velocities, then zeroes them and makes the body kinematic so neither gravity
        /// nor collisions move it until Resume.
        /// </summary>
        private void Pause()
        {
            VelocityWhenPause = Rigid.velocity;
            AngularVelocityWhenPause = Rigid.angularVelocity;

            AngularVelocityWhenPause = Rigid.angularVelocity;
            Rigid.velocity = Vector2.zero;
            Rigid.angularVelocity = 0;
            Rigid.isKinematic = true;

            ParticleSystem.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        }
        /// <summary>
        /// Writes the saved velocities back and returns the body to dynamic simulation.
        /// </summary>
        private void Resume()
        {
            Rigid.velocity = VelocityWhenPause;
            Rigid.angularVelocity = AngularVelocityWhenPause;
            Rigid.isKinematic = false;

            ParticleSystem.Play();
        }


        /// <summary>
        /// Correct-item path: overlaps with anything lacking a Ziploc component are ignored, and
        /// incorrect items do nothing here.
        /// </summary>
        private void OnTriggerEnter2D(Collider2D collider)
        {
            var ziploc = collider.gameObject.GetComponent<Ziploc>();
            if (ziploc == null)
                return;

            if (Correct)
            {
                // With colliders off and the body kinematic, no further contacts fire and gravity
                // no longer pulls against the tweens.
                DisableAllColliders();
                Rigid.isKinematic = true;

                // Reparenting keeps the world position but makes localPosition relative to the
                // container, so tweening both axes to 0 centres the item in it.
                RectTrans.SetParent(ziploc.ItemContainerTrans);
                // x settles in a fixed 0.3 s with ease-out.
                ObservableTween.Tween(RectTrans.localPosition.x, 0f, 0.3f, ObservableTween.EaseType.OutQuadratic)
                    .Subscribe(x => RectTrans.localPosition = new Vector2(x, RectTrans.localPosition.y))
                    .AddTo(this);
                // y duration grows with distance at 0.00075 s per unit: 400 units away takes 0.3
                // s, 800 takes 0.6 s. When the tween completes, the catch is reported and then the
                // item is destroyed.
                ObservableTween.Tween(RectTrans.localPosition.y, 0f, 0.00075f * Mathf.Abs(RectTrans.localPosition.y), ObservableTween.EaseType.InQuadratic)
                    .Subscribe(
                        y => RectTrans.localPosition = new Vector2(RectTrans.localPosition.x, y),
                        _ => { },
                        () =>
                        {
                            this.GetPresenter().GotCorrectItem();
                            Destroy(gameObject);
                        })
                    .AddTo(this);
            }
        }

        /// <summary>
        /// Incorrect-item path: only solid contact with a Ziploc counts, and correct items do
        /// nothing here.
        /// </summary>
        private void OnCollisionEnter2D(Collision2D collision)
        {
            var ziploc = collision.gameObject.GetComponent<Ziploc>();
            if (ziploc == null)
                return;

            if (!Correct)
            {
                // Colliders go off first, so an item is knocked away and reported once, then
                // passes through other bodies as it falls.
                DisableAllColliders();

                Rigid.velocity = Vector2.zero;
                // Upward impulse from the contact point's local y, negated: a contact 40 units
                // below the pivot gives upF = -0.05 × -40 = 2.
                var upF = -0.05f*transform.InverseTransformPoint(collision.contacts[0].point).y;
                // Horizontal direction points away from the ziploc's centre.
                var sign = Mathf.Sign(transform.position.x - ziploc.transform.position.x);
                if (sign == 0)
                    sign = 1;
                // Sideways impulse of random strength from 3 to 5, plus a unit torque opposite in
                // sign to the push direction.
                var rightF = sign* UnityEngine.Random.Range(3f, 5f);
                var force = new Vector2(rightF, upF);
                Rigid.AddForce(force, ForceMode2D.Impulse);
                Rigid.AddTorque(-sign, ForceMode2D.Impulse);

                this.GetPresenter().GotIncorrectItem();
            }
        }

        /// <summary>
        /// Turns off every collider gathered in Awake.
        /// </summary>
        private void DisableAllColliders()
        {
            foreach (var c in Colliders)
                c.enabled = false;
        }
    }
}
