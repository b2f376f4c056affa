/*
 * Customer image whose sprite sheet and image come from the Customer model's type. Perform creates
 * its Balloon. The order script in Container then calls Show to slide it to x 0 over half a
 * second, then OpenMenu to swap to the "_menu" image, then PlayVoiceOfOrder and ShowBalloon
 * together.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Core.Images;
using ZennoVik.Assemblies.Core.Sprites;
using ZennoVik.Libraries;
using UnityEngine;

namespace Assemblies.Pavilion02.Order
{
    public class Customer : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        private Balloon balloon;

        public Customer()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                spriteSheetName = Models.Pavilion02.Customer.instance.spriteSheetName;
                // The customer starts on the "<type>_normal" image, and OpenMenu later replaces
                // only this suffix.
                imageName = "{0}_normal".Sprintf(Models.Pavilion02.Customer.instance.typeLowerString);
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
            balloon = Instantiate<Balloon>();
        }

        public void Show()
        {
            MoveToX(0.0f, 0.5f, ZennoVik.Tweens.EaseType.easeInOutSine, ZennoVik.Tweens.LoopType.none);
        }

        public void OpenMenu()
        {
            imageName = "{0}_menu".Sprintf(Models.Pavilion02.Customer.instance.typeLowerString);
        }

        public void PlayVoiceOfOrder()
        {
            // Builds the same path that Container.PrepareResources queued, so this clip is among
            // the prepared audio.
            ResourceLoader.instance.PlayVoice(Container.RESOURCE_PREFIX + "VO_customer_{0}_{1}".Sprintf(Models.Pavilion02.Customer.instance.typeLowerString, Models.Pavilion02.Hamburg.instance.typeLowerString), true);
        }

        public void ShowBalloon()
        {
            balloon.Show();
        }
    }
}
