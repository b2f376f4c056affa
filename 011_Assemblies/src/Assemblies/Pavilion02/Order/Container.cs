/*
 * Runs the order scene. Awake publishes this object as the static instance and resets the Customer
 * and Hamburg models. Prepare queues audio, a raw image and sprite sheets, some named after those
 * models' types, and binds Escape key-up to Root's ConfirmBackToTitle. Perform starts the BGM,
 * logs a play-start event and creates the scene objects. OnPerform, registered as a did-perform
 * step, then runs one timed script of voices, sound effects and Customer and OrderSheet calls,
 * which ends by toggling to Prepare.Container.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Core.Containers;
using ZennoVik.Assemblies.Core.Dialogs;
using ZennoVik.Assemblies.Core.Rects;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using UnityEngine;

namespace Assemblies.Pavilion02.Order
{
    public class Container : ZennoVik.Assemblies.Core.Container
    {
        /// <summary>
        /// Assigned in Awake, so it is null before any Container has awoken and otherwise refers to
        /// the last one that did.
        /// </summary>
        public static Container instance
        {
            get
            {
                return _instance;
            }
        }
        private static Container _instance = null;

        /// <summary>
        /// Path prefix for this scene's resources. Customer uses it too when it builds its order
        /// voice path.
        /// </summary>
        public const string RESOURCE_PREFIX = "Pavilion02/Order/";

        private Customer customer;
        private Common.OrderSheet orderSheet;

        public Container()
        {
        }

        public override void Awake()
        {
            _instance = this;
            // Resetting here, ahead of Prepare, means the type strings read by PrepareResources
            // and by the children's prepare steps come from the reset models.
            Models.Pavilion02.Customer.Reset();
            Models.Pavilion02.Hamburg.Reset();
        }

        public override void Prepare()
        {
            PrepareResources();

            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);
                return true;
            });
            didPerformDelegateList.Add(OnPerform);
        }

        private void PrepareResources()
        {
            AddPrepareAudioItem(RESOURCE_PREFIX + "BGM_order");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_staff_lets_cooking");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_staff_menu");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_staff_welcome");
            // These names embed the models' lowercase type strings. They must match the paths that
            // Customer and the order script build later from the same models.
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_staff_{0}".Sprintf(Models.Pavilion02.Hamburg.instance.typeLowerString));
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_customer_{0}_{1}".Sprintf(Models.Pavilion02.Customer.instance.typeLowerString, Models.Pavilion02.Hamburg.instance.typeLowerString));
            AddPrepareRawImage(RESOURCE_PREFIX + "Sofa");
            AddPrepareSpriteSheet("Pavilion02/Common/Hamburgs");
            AddPrepareSpriteSheet("Pavilion02/Common/Parts01");
            AddPrepareSpriteSheet(RESOURCE_PREFIX + "Parts01");
            AddPrepareSpriteSheet(Models.Pavilion02.Customer.instance.spriteSheetName);
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            FlurryManager.logEvent("Action:Play:Start:Pavilion02");
            ResourceLoader.instance.PlayBGM(RESOURCE_PREFIX + "BGM_order", false, 0.0f, 0.25f);

            Instantiate<Background>();
            customer = Instantiate<Customer>();
            Instantiate<Table>();
            Instantiate<TableCutlerySet>();
            // Only Customer and OrderSheet are stored, because the OnPerform script calls them
            // later.
            orderSheet = Instantiate<Common.OrderSheet>();
            Instantiate<Common.ButtonPause>();
        }

        private void OnPerform()
        {
            // Each Wait delays everything after it, so the timings add up. If the voice and sound
            // steps themselves do not wait, the welcome plays at 1 s and the table sound and
            // customer entry at 2.25 s. The menu voice follows at 5.75 s and the menu opens at
            // 8.75 s. The order voice and balloon come at 9.25 s, and the staff line and order
            // sheet at 13.25 s. The sheet hides at 16.75 s, the cooking call plays at 17.75 s, and
            // the scene toggles at 21.75 s.
            sequence.InitOrLoad("ShowOrderScreen", false)
                .Wait(1.0f)
                .PlayVoice(RESOURCE_PREFIX + "VO_staff_welcome")
                .Wait(1.25f)
                .PlaySE(RESOURCE_PREFIX + "SE_table")
                .Add(() => customer.Show())
                .Wait(3.5f)
                .PlayVoice(RESOURCE_PREFIX + "VO_staff_menu")
                .Wait(3.0f)
                .Add(() => customer.OpenMenu())
                .Wait(0.5f)
                .PlaySE(RESOURCE_PREFIX + "SE_balloon")
                .Add(() =>
                {
                    customer.PlayVoiceOfOrder();
                    customer.ShowBalloon();
                })
                .Wait(4.0f)
                .PlayVoice(RESOURCE_PREFIX + "VO_staff_{0}".Sprintf(Models.Pavilion02.Hamburg.instance.typeLowerString))
                .PlaySE(RESOURCE_PREFIX + "SE_order_sheet")
                .Add(() => orderSheet.Show())
                .Wait(3.5f)
                .Add(() => orderSheet.Hide())
                .Wait(1.0f)
                .PlayVoice(RESOURCE_PREFIX + "VO_staff_lets_cooking")
                .PlaySE(RESOURCE_PREFIX + "SE_lets_cooking")
                .Wait(4.0f)
                .Add(() => Root.instance.ToggleContainer<Prepare.Container, Container>())
                .Run();
        }
    }
}
