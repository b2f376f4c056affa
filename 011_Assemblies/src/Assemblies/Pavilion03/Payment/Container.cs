/*
 * Runs the payment screen: it queues the voice clips, sound effects, images and sprite sheets the
 * scene needs, creates its parts when performed, and then plays a fixed timed script. Prepare
 * queues the resources and registers OnPerform as a did-perform callback. Perform creates the
 * printer, background, car, staff, overlay and two buttons and stores them in fields, and
 * OnPerform reads those fields to drive the script. The staff index, car index and order quantity
 * from the shared models pick which files are loaded.
 */
using UnityEngine;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using ZennoVik.Managers;
using ZennoVik.Utilities;
using static ZennoVik.Utilities.Sequence;
using Models.Pavilion03;
using ZennoVik;

namespace Assemblies.Pavilion03.Payment
{
    public class Container : ZennoVik.Assemblies.Core.Container
    {
        /// <summary>
        /// Shared path prefix; Printer builds its receipt sound path from this constant as well.
        /// </summary>
        public  const  string                                           RESOURCE_PREFIX = "Pavilion03/Payment/";
        /// <summary>
        /// Set in Awake, so instance stays null until this component has woken and then points to
        /// the most recent one.
        /// </summary>
        private static Container                                        _instance = null;
        private        Printer                                          printer;
        private        Background                                       background;
        private        Car                                              car;
        private        Staff                                            staff;
        private        Overlay                                          overlay;
        private        ButtonFinish                                     buttonFinish;
        private        ButtonRetry                                      buttonRetry;

        public static Container instance { get { return _instance; } }

        public override void Awake()
        {
            _instance = this;
        }

        private void PrepareResources()
        {
            AddPrepareAudioItem($"Pavilion03/Common/SE_button");
            // The staff index is written with two digits, so index 3 loads VO_staff_check_03; the
            // Staff Talk methods build the same paths when they play them.
            AddPrepareAudioItem($"{RESOURCE_PREFIX}{"VO_staff_check_{0:D2}".Sprintf(Models.Pavilion03.Staff.instance.index)}");
            AddPrepareAudioItem($"{RESOURCE_PREFIX}{"VO_staff_money_{0:D2}".Sprintf(Models.Pavilion03.Staff.instance.index)}");
            AddPrepareAudioItem($"{RESOURCE_PREFIX}{"VO_staff_thx_{0:D2}".Sprintf(Models.Pavilion03.Staff.instance.index)}");
            AddPrepareAudioItem($"{RESOURCE_PREFIX}{"VO_staff_come_again_{0:D2}".Sprintf(Models.Pavilion03.Staff.instance.index)}");
            AddPrepareAudioItem($"{RESOURCE_PREFIX}SE_pos");
            AddPrepareAudioItem($"{RESOURCE_PREFIX}SE_coin");
            AddPrepareAudioItem($"{RESOURCE_PREFIX}SE_receipt");

            // The car image comes from the FillFuel folder, not from this screen's prefix.
            AddPrepareRawImage($"Pavilion03/FillFuel/{"car_{0:D2}".Sprintf(Models.Pavilion03.Car.instance.index)}");
            AddPrepareRawImage($"{RESOURCE_PREFIX}background");
            AddPrepareRawImage($"{RESOURCE_PREFIX}printer_body");
            AddPrepareRawImage($"{RESOURCE_PREFIX}printer_cover");

            AddPrepareSpriteSheet($"{RESOURCE_PREFIX}Parts01");
            // The sheet number is the order-quantity enum's integer value plus one, so a value of
            // 0 loads Receipt_01; Receipt picks its sheet by the same rule.
            AddPrepareSpriteSheet($"{RESOURCE_PREFIX}{"Receipt_{0:D2}".Sprintf((int)GameData.instance.orderQuantity + 1)}");
        }

        public override void Prepare()
        {
            // Resources are queued before base.Prepare is called.
            PrepareResources();
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
            // OnPerform uses the fields assigned in Perform, so it must run after Perform has
            // created the parts; before that they are null.
            didPerformDelegateList.Add(OnPerform);
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
            FlurryManager.logEvent("Action:Play:Finish:Pavilion03");
            printer   = Instantiate<Printer>();
            background   = Instantiate<Background>();
            car          = Instantiate<Car>();
            staff        = Instantiate<Staff>();
            overlay      = Instantiate<Overlay>();
            buttonFinish = Instantiate<ButtonFinish>();
            buttonRetry  = Instantiate<ButtonRetry>();
        }

        private void OnPerform()
        {
            // Counting only the Wait steps, the staff talks at 1.0 s, the receipt shows at 3.5 s,
            // money is asked for at 5.0 s, the register sound plays at 7.5 s and the coin at 9.0
            // s, thanks come at 10.0 s, the scene appears at 12.5 s, the printer goes at 13.5 s
            // and the buttons show at 15.0 s.
            sequence.Init("ShowPaymentScreen").
                Wait(1.0f).
                Add(() =>
                {
                    staff.TalkCheck();
                }).
                Wait(2.5f).
                Add(() =>
                {
                    printer.ShowReceipt();
                }).
                Wait(1.5f).
                Add(() =>
                {
                    staff.TalkMoney();
                }).
                Wait(2.5f).
                PlaySE($"{RESOURCE_PREFIX}SE_pos").
                Wait(1.5f).
                PlaySE($"{RESOURCE_PREFIX}SE_coin").
                Wait(1.0f).
                Add(() =>
                {
                    staff.TalkThx();
                }).
                Wait(2.5f).
                Add(() =>
                {
                    background.Show();
                    car.Show();
                    staff.Show();
                    staff.TalkComeAgain();
                }).
                Wait(1.0f).
                Add(() =>
                {
                    // The printer's game object is destroyed, not hidden, so printer must not be
                    // used after this step.
                    printer.Destroy();
                }).
                Wait(1.5f).
                Add(() =>
                {
                    // An app link is created when HTTP reports a connection, otherwise the offline
                    // advertisement, which opens its own URL when tapped.
                    if (HTTP.isConnected)
                    {
                        Instantiate<AppLink>();
                    }
                    else
                    {
                        Instantiate<OfflineAdvertise>();
                    }

                    overlay.Show();
                    buttonFinish.Show();
                    buttonRetry.Show();
                }).
                Run();
        }
    }
}
