/*
 * Places one of three gauges and changes its fill height as the shave and shape steps progress.
 * Gauge takes its position from a table indexed first by Container.instance.teethPatternIndex and
 * then by its own index. It fades in and out as a whole and passes Increase and Decrease on to the
 * GaugeMask it creates in Perform. GaugeMask grows or shrinks its own height by fixed steps worked
 * out in Prepare, and creates the GaugeImage. GaugeFrame is created before the mask and adds no
 * behaviour of its own.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Assemblies.Pavilion04.Cavity
{
    public class Gauge : ZennoVik.Assemblies.Core.Rect
    {
        /// <summary>
        /// Rows are tooth patterns and columns are gauge indexes, so both must stay within 0 to 2.
        /// For example, pattern 1 with index 2 gives (500, 300). Every entry has y 300, so the
        /// gauges differ only in x.
        /// </summary>
        private static readonly Vector2[][] POSITION_LIST =
        {
            new Vector2[]
            {
                new Vector2(-550.0f, 300.0f),
                new Vector2(0.0f, 300.0f),
                new Vector2(600.0f, 300.0f)
            },
            new Vector2[]
            {
                new Vector2(-550.0f, 300.0f),
                new Vector2(200.0f, 300.0f),
                new Vector2(500.0f, 300.0f)
            },
            new Vector2[]
            {
                new Vector2(-700.0f, 300.0f),
                new Vector2(-100.0f, 300.0f),
                new Vector2(550.0f, 300.0f)
            }
        };

        /// <summary>
        /// Assigned in Perform, so Increase and Decrease hit a null reference if they are called
        /// before Perform has run.
        /// </summary>
        private GaugeMask mask;
        /// <summary>
        /// Stays -1 until a caller assigns a slot, and the third prepare step returns false as long
        /// as it does.
        /// </summary>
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

        public override void Prepare()
        {
            base.Prepare();

            // Adds the canvas group with all three flags off. The next step returns false until
            // uCanvasGroup has been set.
            onPrepareDelegateList.Add(() =>
            {
                AddCanvasGroup(false, false, false);
                return true;
            });
            onPrepareDelegateList.Add(() =>
            {
                if (uCanvasGroup == null)
                {
                    return false;
                }
                return true;
            });
            onPrepareDelegateList.Add(() =>
            {
                if (index == -1)
                {
                    return false;
                }
                position = POSITION_LIST[Container.instance.teethPatternIndex][index];
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // The frame is created before the mask, and no reference to it is kept.
            Instantiate<GaugeFrame>();
            mask = Instantiate<GaugeMask>();
        }

        public void Show()
        {
            FadeIn(0.5f, EaseType.easeInOutSine, LoopType.none);
        }

        public void Hide()
        {
            FadeOut(0.5f, EaseType.easeInOutSine, LoopType.none);
        }

        public void Increase()
        {
            mask.Increase();
        }

        public void Decrease()
        {
            mask.Decrease();
        }
    }

    public class GaugeFrame : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
    }

    public class GaugeImage : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
    }

    public class GaugeMask : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {
        /// <summary>
        /// Per-call height steps, fixed from the height the mask has at prepare time, so they do
        /// not change as the mask resizes. For example, a mask 300 high and an amount of 10 give a
        /// step of 30, and ten Decrease calls bring the height to 0.
        /// </summary>
        private float increaseY;
        private float decreaseY;

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                increaseY = rect.sizeDelta.y / ToothCavity.SHAPE_AMOUNT;
                decreaseY = rect.sizeDelta.y / ToothCavity.SHAVE_AMOUNT;
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            Instantiate<GaugeImage>();
        }

        public void Increase()
        {
            // Only the height changes; the width is carried over from the current sizeDelta.
            rect.sizeDelta = new Vector2(rect.sizeDelta.x, rect.sizeDelta.y + increaseY);
        }

        public void Decrease()
        {
            rect.sizeDelta = new Vector2(rect.sizeDelta.x, rect.sizeDelta.y - decreaseY);
        }
    }
}
