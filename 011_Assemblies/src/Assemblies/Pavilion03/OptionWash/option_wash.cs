/*
 * Builds the car-wash pieces: a background, a brush that sweeps across the screen and back once,
 * and bubbles that appear at random spots, pulse in size and fade away on Hide. Each piece
 * positions itself in its prepare step from Root's screen size. The brush and the bubbles destroy
 * their own GameObjects in the last step of their sequences.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion03.OptionWash {

    public class Background : ZennoVik.Assemblies.Core.Image, IAssemblyRawImage {
		public override void Prepare() {
			base.Prepare();
			this.onPrepareDelegateList.Add(() => {
				return true;
			});
		}

		public override IEnumerator Perform() {
			yield return StartCoroutine(base.Perform());
		}
    }

    public class Brush : ZennoVik.Assemblies.Core.Image, IAssemblySprite {
		private Vector2 originalPosition;

        public Brush() {
        }

        private ZennoVik.Behaviours.SpriteAnimation spriteAnimation;

		public override void Prepare() {
			base.Prepare();
			this.onPrepareDelegateList.Add(() => {
                // Parks the brush 300 units past the left edge; for a 1920-wide screen and a
                // 400-wide brush, x = -(960 + 200) - 300 = -1460.
                this.originalPosition = new Vector2(-(Root.instance.screenDimension.x / 2f + this.rect.sizeDelta.x / 2f) - 300f, 0f);
                this.position = this.originalPosition;
				return true;
			});
		}

		public override IEnumerator Perform() {
			yield return StartCoroutine(base.Perform());
            // The animation is attached in Perform, so Show needs Perform to have run first.
            this.spriteAnimation = ZennoVik.Behaviours.SpriteAnimation.AddComponentTo(this, "brush_", 4);
		}

        public void Show() {
            // Sweeps to just past the right edge in 3 s, pauses 0.5 s and returns to the parked
            // spot in 3 s. It then destroys itself, so each Brush shows only once.
            this.sequence.Init("ShowBrush").
                          Add(() => {
                              this.spriteAnimation.StartAnimation();
                          }).
                          PlaySE("Pavilion03/OptionWash/SE_wash").
                          MoveToXWithWait(this, Root.instance.screenDimension.x / 2f + this.rect.sizeDelta.x / 2f, 3f).
                          Wait(0.5f).
                          MoveToXWithWait(this, this.originalPosition.x, 3f).
                          Add(() => {
                              Destroy(this.gameObject);
                          }).
                          Run();
        }
    }

    public class Bubble : ZennoVik.Assemblies.Core.Image, IAssemblySprite {
        public const int AMOUNT = 6;

        public Bubble() {
        }

		public override void Prepare() {
			base.Prepare();
			this.onPrepareDelegateList.Add(() => {
                // Random.Range with ints excludes its upper bound, so this picks bubble_01 to
                // bubble_04. The next line offsets the bubble by up to half a screen each way from
                // its current position.
                this.imageName = "bubble_{0:D2}".Sprintf(Random.Range(0, 4) + 1);
                this.position = new Vector2(this.position.x + Random.Range(-(Root.instance.screenDimension.x / 2f), Root.instance.screenDimension.x / 2f), this.position.y + Random.Range(-(Root.instance.screenDimension.y / 2f), Root.instance.screenDimension.y / 2f));
				return true;
			});
		}

		public override IEnumerator Perform() {
			yield return StartCoroutine(base.Perform());
		}

        /// <summary>
        /// Fades to half opacity while a sequence scales the bubble from 1 to 1.5 and back, 1 s per
        /// step.
        /// </summary>
        public void Pump() {
            this.AlphaTo(0.5f, 0.5f);
            this.sequence.InitOrLoad("PumpBubble", true, -1).
                          ScaleToWithWait(this, Vector3.one * 1.5f, 1f).
                          ScaleToWithWait(this, Vector3.one, 1f).
                          Run();
        }

        /// <summary>
        /// Stops any running pulse first, then fades out over 1 s and destroys the bubble.
        /// </summary>
        public void Hide() {
            if (this.sequence.Exists("PumpBubble")) {
                this.sequence.Load("PumpBubble").StopImmediately();
            }
            this.sequence.Init("HideBubble").
                          FadeOutWithWait(this, 1f).
                          Add(() => {
                              Destroy(this.gameObject);
                          }).
                          Run();
        }
    }
}
