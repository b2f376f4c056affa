using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;

using Models.Pavilion01.Enumerates;

namespace Assemblies.Pavilion01.Last
{
    /// <summary>
    /// Closing scene. It keeps a static instance so AdvertiseImage can report back when the banner
    /// has loaded or failed.
    /// </summary>
    public class Container : ZennoVik.Assemblies.Core.Container
    {
        private static Container _instance = null;

        private Frame frame;
        private AdvertiseFrame advertiseFrame;
        private AdvertiseImage advertiseImage;

        public Container()
        {
        }

        public static Container instance
        {
            get
            {
                return _instance;
            }
        }
        public override void Awake()
        {
            _instance = this;
        }

        public override void Prepare()
        {
            // The voices loaded here must match the ones Perform plays. The Special cake skips the
            // reservation message.
            AddPrepareAudioItem("Pavilion01/Last/VO_letsgo_cozyconer");

            if (Models.Pavilion01.Cake.instance.cakeType != Models.Pavilion01.Enumerates.CakeType.Special)
            {
                AddPrepareAudioItem("Pavilion01/Last/VO_message_nowreserve");
                AddPrepareAudioItem("Pavilion01/Last/VO_finish_message_cozyconer2");
            }
            else
            {
                AddPrepareAudioItem("Pavilion01/Last/VO_finish_message_cozyconer2");
            }
            AddPrepareSpriteSheet("Pavilion01/Last/Parts01");
            AddPrepareRawImage("Pavilion01/Last/bg_fin_store");

            base.Prepare();

            // Resets the transform so the scene starts at the origin at unit scale whatever state
            // the previous container left.
            onPrepareDelegateList.Add(() =>
           {
               transform.localPosition = Vector3.zero;
               transform.localScale = Vector3.one;

               return true;
           });
            
            base.Prepare();
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            FlurryManager.logEvent("Action:Play:Finish:Pavilion01");
            
            Instantiate<Background>();
            Instantiate<FamilyLeft>();
            Instantiate<FamilyRight>();

            performed = true;

            yield return new WaitForSeconds(.5f);
            
            ResourceLoader.instance.PlayVoice("Pavilion01/Last/VO_letsgo_cozyconer");

            // 5.75 s leaves room for the opening voice to finish before the mask and the next
            // voice start.
            yield return new WaitForSeconds(5.75f);

            Instantiate<Mask>();

            if (Models.Pavilion01.Cake.instance.cakeType != Models.Pavilion01.Enumerates.CakeType.Special)
            {
                frame = Instantiate<Frame>();

                ResourceLoader.instance.PlayVoice("Pavilion01/Last/VO_message_nowreserve");

                // The reservation frame stays up 6 s so its voice can finish, then fades out
                // before the advert appears.
                yield return new WaitForSeconds(6f);

                frame.FadeOut(.1f);

                // Started as a separate coroutine so the final voice begins at once and is not
                // held back by the advert set-up.
                StartCoroutine("ShowAdvertise");
                ResourceLoader.instance.PlayVoice("Pavilion01/Last/VO_finish_message_cozyconer2");
            }
            else
            {
                StartCoroutine("ShowAdvertise");
                ResourceLoader.instance.PlayVoice("Pavilion01/Last/VO_finish_message_cozyconer2");
            }
        }

        private IEnumerator ShowAdvertise()
        {
            yield return 0;

            // The end buttons and Escape handling come 3 s after the advert, so the child cannot
            // leave before the banner has a chance to show.
            sequence.InitOrLoad("ShowButton", false)
                .Wait(3f)
                .Add(() =>
                {
                Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.confirmBackToTitle<Assemblies.Pavilion01.Title.Container>);
                    Instantiate<ButtonEnd>();
                    Instantiate<ButtonNext>();
                })
                .Run();

            advertiseFrame = Instantiate<AdvertiseFrame>();
            advertiseImage = Instantiate<AdvertiseImage>();

            FlurryManager.logEvent("View:Pavilion01:Advertise");
        }

        /// <summary>
        /// The frame stays hidden until a banner, remote or offline, is ready.
        /// </summary>
        public void OnLoadAdvertise()
        {
            advertiseFrame.alpha = 1f;
        }

        public void OnLoadFailedAdvertise()
        {
            advertiseFrame.alpha = 1f;
        }

        /// <summary>
        /// Unity calls this when the app pauses, as happens when an opened link hands focus to
        /// another app. That pause is taken to mean the URL opened.
        /// </summary>
        public void OnApplicationPause()
        {
            if (advertiseImage != null)
            {
                if (advertiseImage.successOpenURL == false)
                {
                    advertiseImage.successOpenURL = true;
                }
            }
        }
    }
}
