/*
 * One tooth of the six-tooth layout. Its index gives it an image and a position, and it counts the
 * swab strokes that land inside it. It grows more opaque with each stroke and marks itself brushed
 * after four. The container sets the index before prepare completes, calls Check on every drag
 * point and reads brushed to advance the process.
 */
using System.Collections.Generic;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion04.PlaqueCheck
{
    public class Teeth : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public static int ROW_AMOUNT = 3;
        public static int TOTAL_AMOUNT = ROW_AMOUNT * 2;

        /// <summary>
        /// Strokes needed per tooth. Alpha rises by 0.25 per stroke, so the fourth stroke reaches
        /// 1.
        /// </summary>
        private static int BRUSHING_AMOUNT = 4;

        private int _index = -1;
        public int index
        {
            get
            {
                return _index;
            }
            set
            {
                if (_index != value)
                {
                    _index = value;
                }
            }
        }

        private bool _brushed = false;
        public bool brushed
        {
            get
            {
                return _brushed; 
            }
            set
            {
                if (_brushed != value)
                {
                    _brushed = value;
                }
            }
        }

        /// <summary>
        /// Positions by index, upper row first, in the same order as the SignFinger paths.
        /// </summary>
        private Vector2[] positions = new Vector2[]
        {
            new Vector2(-601, -334),
            new Vector2(1, -151),
            new Vector2(601, -332),
            new Vector2(-601, -1697),
            new Vector2(0, -2386),
            new Vector2(600, -1698),
        };

        public override void Prepare()
        {
            base.Prepare();

            // Waits for the index. For example, index 4 is in the lower row, 4 - 3 + 1 = 2, which
            // gives "teeth_lower_02_01".
            onPrepareDelegateList.Add(() =>
            {
                if (index == -1)
                {
                    return false;
                }
                if (index < ROW_AMOUNT)
                {
                    imageName = "teeth_upper_{0:D2}_01".Sprintf(index + 1);
                }
                else
                {
                    imageName = "teeth_lower_{0:D2}_01".Sprintf(index - ROW_AMOUNT + 1);
                }
                position = positions[index];
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return base.Perform();
        }

        /// <summary>
        /// Set while a stroke's fade runs, so one drag cannot count several strokes in a row. After
        /// the fourth stroke it stays set, and the tooth ignores any further strokes.
        /// </summary>
        private bool disabled = false;
        private int brushingAmount = 0;
        public void Check(Vector2 position)
        {
            if (disabled)
            {
                return;
            }

            // Hit test in canvas units. x must be within half the width either side of the tooth
            // position, and y between that position and one full height below it.
            var localPositionFromRoot = (Vector2)gameObject.GetLocalPositionFromRoot();
            if (localPositionFromRoot.x - rect.sizeDelta.x / 2 < position.x)
            {
                if (position.x < localPositionFromRoot.x + rect.sizeDelta.x / 2)
                {
                    if (localPositionFromRoot.y - rect.sizeDelta.y < position.y && position.y < localPositionFromRoot.y)
                    {
                        disabled = true;
                        
                        ResourceLoader.instance.Play(Container.RESOURCE_PREFIX + "SE_brushing", "SE_brushing_{0:D2}".Sprintf(index));

                        brushingAmount++;

                        if (brushingAmount == BRUSHING_AMOUNT)
                        {
                            sequence.Init("BrushedTeeth")
                                .Add(() =>
                                    {
                                        // brushed is set at the start of the final sequence,
                                        // before the fade to full alpha.
                                        brushed = true;
                                    })
                                .AlphaToWithWait(this, 1.0f, 0.25f)
                                .Run();
                        }
                        else
                        {
                            // For example, the second stroke fades to 0.5 over 0.25 seconds and
                            // then allows the next stroke.
                            sequence.Init("EnableToCheckTeeth")
                                .AlphaToWithWait(this, 0.25f * brushingAmount, 0.25f)
                                .Add(() =>
                                    {
                                        disabled = false;
                                    })
                                .Run();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Relative vertical move with easeInOutSine. The container passes a duration of 0 for the
        /// lower teeth.
        /// </summary>
        public void Move(float moveY, float duration)
        {
            MoveByY(moveY, duration, EaseType.easeInOutSine, LoopType.none);
        }
    }
}
