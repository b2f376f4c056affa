/*
 * Shows the disinfect tool and moves it to follow a given point. Perform creates the image child,
 * which Move needs for its size and mirroring. Move places the tool relative to the point and
 * flips the image when x is 0 or more. Hide fades the tool out over 0.5 seconds and then destroys
 * the object, so it cannot be shown again afterwards.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Assemblies.Pavilion04.Cavity
{
    public class ToolDisinfect : ZennoVik.Assemblies.Core.Rect
    {
        private ToolDisinfectImage image;

        public override void Prepare()
        {
            base.Prepare();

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
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            image = Instantiate<ToolDisinfectImage>();
        }

        public void Show()
        {
            FadeIn(0.5f, EaseType.easeInOutSine, LoopType.none);
        }

        /// <summary>
        /// Offsets the point by half the image size plus fixed amounts. For example, with a 200 by
        /// 400 image and point (-300, -100), x = -300 + 100 - 340 = -540 and y = -100 - 200 + 1750
        /// = 1450. For point (300, -100), x becomes 540 and the image is mirrored.
        /// </summary>
        public void Move(Vector2 position)
        {
            if (position.x < 0.0f)
            {
                this.position = new Vector2(position.x + image.rect.sizeDelta.x / 2.0f - 340.0f, position.y - image.rect.sizeDelta.y / 2.0f + 1750.0f);
                image.scale = Vector3.one;
            }
            else
            {
                this.position = new Vector2(position.x - image.rect.sizeDelta.x / 2.0f + 340.0f, position.y - image.rect.sizeDelta.y / 2.0f + 1750.0f);
                image.scale = new Vector3(-1.0f, 1.0f, 1.0f);
            }
        }

        public void Hide()
        {
            // The destroy step runs only after the fade has finished waiting.
            sequence.Init("HideDisinfectTool").FadeOutWithWait(this, 0.5f, EaseType.easeInOutSine, LoopType.none).Add(() =>
            {
                Destroy(gameObject);
            }).Run();
        }
    }

    public class ToolDisinfectImage : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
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
}
