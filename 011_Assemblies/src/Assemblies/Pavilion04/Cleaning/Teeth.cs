/*
 * Draws one of six teeth (three upper, three lower), chosen and placed by index, and counts
 * touches that land on it in two rounds. In the shaving round each accepted touch in Check fades
 * the tooth further, until the fourth makes it invisible and sets shaved. SetImagesForFluorine
 * then swaps the sprite sheet and re-enables input, and CheckCoatFluoine raises alpha in sixths
 * until the sixth touch sets coatedFluorine. The disabled flag is set on every accepted touch and
 * cleared only when that touch's tween ends, so a touch during an animation is never counted.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion04.Cleaning
{
    public class Teeth : Image, IAssemblySprite
    {
        /// <summary>
        /// Indices below ROW_AMOUNT are upper teeth and the rest are lower teeth, so TOTAL_AMOUNT
        /// is 3 * 2 = 6.
        /// </summary>
        public static int ROW_AMOUNT = 3;
        public static int TOTAL_AMOUNT = ROW_AMOUNT * 2;
        /// <summary>
        /// The number of accepted touches needed to finish each round.
        /// </summary>
        private static int SHAVE_AMOUNT = 4;
        private static int COAT_FLUORINE_AMOUNT = 6;

        private bool _shaved = false;
        private bool _coatedFluorine = false;
        /// <summary>
        /// Set while a touch's tween runs. It stays set after the final shave until
        /// SetImagesForFluorine clears it.
        /// </summary>
        private bool disabled = false;
        private int currentShavedAmount = 0;
        private int currentCoatedFluorineAmount = 0;
        /// <summary>
        /// Indexed by index: entries 0 to 2 are the upper row and 3 to 5 the lower row, matching
        /// the image names chosen in Prepare.
        /// </summary>
        private Vector2[] positions = new Vector2[]
        {
            new Vector2(-601.0f, -334.0f),
            new Vector2(1.0f, -151.0f),
            new Vector2(601.0f, -332.0f),
            new Vector2(-601.0f, -1697.0f),
            new Vector2(0.0f, -2386.0f),
            new Vector2(600.0f, -1698.0f),
        };
        private int _index = -1;

        public int index
        {
            get
            {
                return this._index;
            }
            set
            {
                if (this._index != value)
                {
                    this._index = value;
                }
            }
        }
        public bool shaved
        {
            get
            {
                return this._shaved;
            }
            set
            {
                if (this._shaved != value)
                {
                    this._shaved = value;
                }
            }
        }
        public bool coatedFluorine
        {
            get
            {
                return this._coatedFluorine;
            }
            set
            {
                if (this._coatedFluorine != value)
                {
                    this._coatedFluorine = value;
                }
            }
        }

        public override void Prepare()
        {
            base.Prepare();

            this.onPrepareDelegateList.Add(delegate ()
            {
                // Reports not ready until a caller assigns index. An index outside 0..5 would
                // throw on the positions lookup.
                if (this.index == -1)
                {
                    return false;
                }
                // For example, index 4 is a lower tooth: 4 - 3 + 1 = 2 gives "teeth_lower_02" at
                // (0, -2386).
                if (this.index < ROW_AMOUNT)
                {
                    this.imageName = "teeth_upper_{0:D2}".Sprintf(this.index + 1);
                }
                else
                {
                    this.imageName = "teeth_lower_{0:D2}".Sprintf(this.index - ROW_AMOUNT + 1);
                }
                this.position = this.positions[this.index];
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return this.StartCoroutine(base.Perform());
        }

        public void Check(Vector2 position)
        {
            if (this.shaved || this.disabled)
            {
                return;
            }
            // Both bounds are strict. x must lie within half the width on either side of the local
            // position, and y within the full height below it, so the test treats the position as
            // the tooth's top centre.
            Vector2 localPosition = this.gameObject.GetLocalPositionFromRoot();
            if (localPosition.x - this.rect.sizeDelta.x / 2.0f < position.x && position.x < localPosition.x + this.rect.sizeDelta.x / 2.0f)
            {
                if (localPosition.y - this.rect.sizeDelta.y < position.y && position.y < localPosition.y)
                {
                    // Set before the tween starts so that touches during the fade are ignored.
                    this.disabled = true;
                    Container.instance.ShaveTeeth(position);
                    ++this.currentShavedAmount;
                    // After n hits the alpha is 1 - n/4, giving 0.75, 0.5 and 0.25. The fourth hit
                    // instead fades to 0 and queues the step that sets shaved. disabled is left
                    // set.
                    if (this.currentShavedAmount == SHAVE_AMOUNT)
                    {
                        this.sequence.Init("ShavedTeeth", false).Add(delegate ()
                        {
                            this.shaved = true;
                        }).AlphaToWithWait(this, 0.0f, 0.25f, EaseType.linear).Run();
                    }
                    else
                    {
                        this.sequence.Init("ShavingTeeth", false).AlphaToWithWait(this, 1.0f - 1.0f / SHAVE_AMOUNT * this.currentShavedAmount, 0.5f, EaseType.linear).Add(delegate ()
                        {
                            this.disabled = false;
                        }).Run();
                    }
                }
            }
        }
        /// <summary>
        /// Without this call, CheckCoatFluoine returns at once, because disabled is still set from
        /// the last shave.
        /// </summary>
        public void SetImagesForFluorine()
        {
            this.spriteSheetName = "Pavilion04/Cleaning/TeethFluorine";
            this.disabled = false;
        }
        public void CheckCoatFluoine(Vector2 position)
        {
            if (this.coatedFluorine || this.disabled)
            {
                return;
            }
            Vector2 localPosition = this.gameObject.GetLocalPositionFromRoot();
            if (localPosition.x - this.rect.sizeDelta.x / 2.0f < position.x && position.x < localPosition.x + this.rect.sizeDelta.x / 2.0f)
            {
                if (localPosition.y - this.rect.sizeDelta.y < position.y && position.y < localPosition.y)
                {
                    this.disabled = true;
                    // A new sound starts only when none is playing, so rapid touches don't stack
                    // the coating sound.
                    if (!ResourceLoader.instance.IsPlayingSE())
                    {
                        ResourceLoader.instance.PlaySE("Pavilion04/Cleaning/SE_coat_fluorine");
                    }
                    ++this.currentCoatedFluorineAmount;
                    // The sixth hit shows the twinkle at the touch point and tweens to full alpha.
                    // disabled stays set, and the tooth takes no further touches.
                    if (this.currentCoatedFluorineAmount == COAT_FLUORINE_AMOUNT)
                    {
                        Container.instance.ShowTwinkleShiney(position);
                        this.sequence.Init("CoatedTeeth", false).Add(delegate ()
                        {
                            this.coatedFluorine = true;
                        }).AlphaToWithWait(this, 1.0f, 0.25f, EaseType.linear).Run();
                    }
                    else
                    {
                        // After n hits the alpha is n/6, so the third hit gives 0.5. Input is
                        // re-enabled when the tween ends.
                        this.sequence.Init("CoatedTeeth", false).AlphaToWithWait(this, 1.0f / COAT_FLUORINE_AMOUNT * this.currentCoatedFluorineAmount, 0.25f, EaseType.linear).Add(delegate ()
                        {
                            this.disabled = false;
                        }).Run();
                    }
                }
            }
        }
        /// <summary>
        /// Moves relative to the current y, not to an absolute y.
        /// </summary>
        public void Move(float moveY, float duration)
        {
            this.MoveByY(moveY, duration, EaseType.easeInOutSine);
        }
    }
}
