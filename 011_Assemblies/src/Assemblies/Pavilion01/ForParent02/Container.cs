/*
 * Builds the second parents' page. Container queues its two sprite sheets and, on Perform, creates
 * a full-page Background. The Background rises to y 0 in 0.25 s and creates the home button and
 * the first page's image, text and title. Tapping home turns off the button's events, slides the
 * background down to -1536 and, after 0.3 s, has Root hide the container. The background and
 * button reach the page through Container.instance, which is set in Awake.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion01.ForParent02
{
    /// <summary>
    /// The second and last page for parents, opened by the first page's next button; its home
    /// button slides it away.
    /// </summary>
    public class Container : ZennoVik.Assemblies.Core.Container
    {
        public static Container instance { get; private set; }

        private Background background;

        public override void Awake()
        {
            instance = this;
        }

        public override void Prepare()
        {
            AddPrepareSpriteSheet("Pavilion01/ForParent/Page02");
            AddPrepareSpriteSheet("Pavilion01/ForParent/Parts01");
            base.Prepare();
            onPrepareDelegateList.Add(() => { return true; });
        }

        public override IEnumerator Perform()
        {
            yield return base.Perform();
            background = Instantiate<Background>();
        }

        public void Hide()
        {
            background.MoveToY(-1536f, 0.25f, EaseType.easeOutSine);
        }
    }

    /// <summary>
    /// Full-page background that rises into view and holds the page's images and its home button.
    /// </summary>
    public class Background : Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            // The size comes from Container.instance, so the container's Awake must have run
            // before this delegate does; the image takes the same size.
            onPrepareDelegateList.Add(() => { size = Container.instance.size; imageSize = size; return true; });
        }

        public override IEnumerator Perform()
        {
            yield return base.Perform();
            AddEventHandler(EventTriggerType.PointerDown, (PointerEventData eventData) => { });
            Instantiate<ButtonHome>();
            Instantiate<ForParent01.MainImage>();
            Instantiate<ForParent01.Text>();
            Instantiate<ForParent01.Title>();
            MoveToY(0f, 0.25f, EaseType.easeOutSine);
        }
    }

    public class ButtonHome : Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => { return true; });
        }

        public override IEnumerator Perform()
        {
            yield return base.Perform();
            AddEventHandler(EventTriggerType.PointerDown, (PointerEventData eventData) => {
                // Turned off at once so that another tap during the wait cannot start the sequence
                // again.
                eventReceivable = false;
                // The 0.3 s wait outlasts the 0.25 s slide in Hide, so the container is hidden
                // only after the slide has ended.
                sequence.Init("HideContainer")
                    .Add(() => { Container.instance.Hide(); })
                    .Wait(0.3f)
                    .Add(() => { Root.instance.HideContainer<Container>(); })
                    .Run();
            });
        }
    }
}
