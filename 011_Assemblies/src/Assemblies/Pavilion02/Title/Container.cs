/*
 * Drives the title screen: it queues audio and image resources, creates the background, logo,
 * staff, buttons and advertise child, then runs a timed intro. Awake publishes the instance
 * through a static property, which the child buttons call to go back or to show the advertise
 * banner. Children are created in Perform, and OnPerform, added as a did-perform delegate, uses
 * those fields, so the intro relies on Perform having assigned them first.
 */
using System.Collections;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion02.Title
{
    public class Container : ZennoVik.Assemblies.Core.Container
    {
        public const string RESOURCE_PREFIX = "Pavilion02/Title/";

        /// <summary>
        /// Set in Awake; the last Container to wake replaces any earlier one.
        /// </summary>
        private static Container _instance = null;

        private Logo logo;
        private Staff staff;
        private ButtonStart buttonStart;
        private ButtonBack buttonBack;

        private Advertise advertise;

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

        void PrepareResources()
        {
            AddPrepareAudioItem(RESOURCE_PREFIX + "BGM_title");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_title_call");

            AddPrepareRawImage(RESOURCE_PREFIX + "top");
            AddPrepareSpriteSheet(RESOURCE_PREFIX + "Parts01");
        }

        public override void Prepare()
        {
            PrepareResources();

            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // Escape is routed to DoBack, the same path the back button takes.
                Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, DoBack);

                return true;
            });

            didPerformDelegateList.Add(OnPerform);
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            ResourceLoader.instance.PlayBGM(RESOURCE_PREFIX + "BGM_title");

            Instantiate<Background>();
            logo = Instantiate<Logo>();

            staff = Instantiate<Staff>();

            buttonStart = Instantiate<ButtonStart>();
            buttonBack = Instantiate<ButtonBack>();

            advertise = Instantiate<Advertise>();
        }

        void OnPerform()
        {
            // Timeline after the voice step: the logo shows at once and the staff 2 s later. The
            // advertise child and both buttons show at 2.5 s, then the start pulse begins and the
            // back button takes input at 3 s.
            sequence.InitOrLoad("ShowTitleScreen", false).
                PlayVoice("Pavilion02/Title/VO_title_call").Add(() =>
                {
                    logo.Show();
                }).
                Wait(2f).Add(() =>
                {
                    staff.Show();
                }).
                Wait(0.5f).Add(() =>
                {
                    advertise.Show();
                    buttonBack.Show();
                    buttonStart.Show();
                }).
                Wait(0.5f).Add(() =>
                {
                    buttonStart.Pump();
                    buttonBack.Activate();
                }).
                Run();
        }

        /// <summary>
        /// These three forward to the advertise child, which is null until Perform has run.
        /// </summary>
        public void ShowAdvertiseBanner()
        {
            advertise.ShowBanner();
        }

        public void HideAdvertiseBanner()
        {
            advertise.HideBanner();
        }

        public void DisableAdvertiseBanner()
        {
            advertise.DisableBanner();
        }

        /// <summary>
        /// Returns whatever the root's back-to-main-scene call reports; the Escape handler and the
        /// back button both come through here.
        /// </summary>
        public bool DoBack()
        {
            return Root.instance.PerformBackToMainScene();
        }
    }
}
