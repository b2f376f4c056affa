/*
 * Builds a full-screen parent page. The Container singleton registers two sprite sheets and then
 * creates the Background, which sizes itself to the container, slides to y 0 and creates the home
 * button, next button, main image, text and title. The home button pops from 0.8 scale back to 1,
 * slides the background down through Container.Hide, and hides the container 0.3 seconds later.
 * The next button shows the ForParent02 container and hides this one 0.5 seconds later.
 */
using System.Collections;

using ZennoVik.Tweens;
using ZennoVik.Assemblies.Core;

using UnityEngine;
using Models.Pavilion01;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion01.ForParent01
{
    public class Background : Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            this.onPrepareDelegateList.Add(() =>
            {
                // Sizes the image to the container so the background fills it.
                base.size = Container.instance.size;
                this.imageSize = base.size;

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return base.Perform();

            // The handlers for these six pointer events have empty bodies, so any input that
            // reaches the background does nothing here.
            this.AddEventHandler(EventTriggerType.PointerDown, (PointerEventData eventData) => { });
            this.AddEventHandler(EventTriggerType.PointerUp, (PointerEventData eventData) => { });
            this.AddEventHandler(EventTriggerType.PointerClick, (PointerEventData eventData) => { });
            this.AddEventHandler(EventTriggerType.Drag, (PointerEventData eventData) => { });
            this.AddEventHandler(EventTriggerType.BeginDrag, (PointerEventData eventData) => { });
            this.AddEventHandler(EventTriggerType.EndDrag, (PointerEventData eventData) => { });

            // The child sprites are created only after the base Perform has finished.
            base.Instantiate<ButtonHome>();
            base.Instantiate<ButtonNext>();
            base.Instantiate<MainImage>();
            base.Instantiate<Text>();
            base.Instantiate<Title>();

            // Slides to y 0 over 0.25 seconds. Hide uses the same duration and ease to slide to y
            // -1536.
            this.MoveToY(0f, 0.25f, EaseType.easeOutSine);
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
            this.AddEventHandler(EventTriggerType.PointerDown, this.OnPointerDown);
        }

        private void OnPointerDown(PointerEventData eventData)
        {
            // Cleared before the sequence starts, so it stays off through the whole animation and
            // the container change.
            this.eventReceivable = false;

            sequence.Init("HideContainer")
                .Add(() =>
                {
                    // The scale snaps to 0.8, then the next step tweens it back to 1 over 1 with
                    // an elastic ease and waits before continuing.
                    scale = Vector3.one * 0.8f;
                })
                .ScaleToWithWait(this, Vector3.one, 1, EaseType.easeOutElastic)
                .Add(() =>
                {
                    Container.instance.Hide();
                })
                .Wait(0.3f)
                .Add(() =>
                {
                    // The 0.3 second wait is longer than the 0.25 second slide in Hide, so the
                    // slide completes before the container is hidden.
                    Root.instance.HideContainer<Container>();
                })
                .Run();
        }
    }

    public class ButtonNext : Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => { return true; });
        }

        public override IEnumerator Perform()
        {
            yield return base.Perform();
            this.AddEventHandler(EventTriggerType.PointerDown, this.OnPointerDown);
        }

        private void OnPointerDown(PointerEventData eventData)
        {
            // Cleared before the sequence starts, as in ButtonHome.
            this.eventReceivable = false;

            sequence.Init("ShowNextContainer")
                .Add(() =>
                {
                    scale = Vector3.one * 0.8f;
                })
                .ScaleToWithWait(this, Vector3.one, 1, EaseType.easeOutElastic)
                .Add(() =>
                {
                    // The next page is shown first, and this container is hidden 0.5 seconds
                    // later.
                    Root.instance.ShowContainer<ForParent02.Container>();
                })
                .Wait(0.5f)
                .Add(() =>
                {
                    Root.instance.HideContainer<Container>();
                })
                .Run();
        }
    }

    public class Container : ZennoVik.Assemblies.Core.Container
    {
        /// <summary>
        /// Returns the instance last set in Awake, or null before any Awake has run.
        /// </summary>
        public static Container instance { get { return Container._instance; } }

        public override void Awake()
        {
            Container._instance = this;
        }

        public override void Prepare()
        {
            // Both sheets are registered before base.Prepare runs.
            this.AddPrepareSpriteSheet("Pavilion01/ForParent/Page01");
            this.AddPrepareSpriteSheet("Pavilion01/ForParent/Parts01");

            base.Prepare();
            this.onPrepareDelegateList.Add(() => { return true; });
        }

        static Container _instance = null;
        Background background;

        public override IEnumerator Perform()
        {
            yield return base.Perform();

            background = base.Instantiate<Background>();
        }

        public void Hide()
        {
            // Slides only the background. ButtonHome hides the container itself after its wait.
            background.MoveToY(-1536f, 0.25f, EaseType.easeOutSine);
        }
    }

    public class MainImage : Image, IAssemblySprite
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
            yield return base.Perform();
        }
    }

    public class Text : Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() => { return true; });
        }

        public override IEnumerator Perform()
        {
            yield return base.Perform();
        }
    }
}
