/*
 * Builds and plays the payment screen that closes a play session. Awake publishes the instance
 * through a static accessor. Prepare registers audio, image and sprite-sheet resources before the
 * base preparation and queues OnPerform. Perform logs a finish event, creates the screen's child
 * assemblies and keeps the price and the two buttons in fields. OnPerform then runs one timed
 * sequence that announces the price, shows it, plays the closing voices and finally reveals the
 * finish and replay buttons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion02.Payment
{
    public class Container : global::ZennoVik.Assemblies.Core.Container
    {
        private static Container _instance = null;
        public static Container instance
        {
            get
            {
                return _instance;
            }
        }
        public const string RESOURCE_PREFIX = "Pavilion02/Payment/";

        private Price price;
        private ButtonFinish buttonFinish;
        private ButtonReplay buttonReplay;



        public override void Awake() 
        {
            // Whichever instance wakes last is the one other code reaches through instance.
            _instance = this;
        }

        private void PrepareResources()
        {
            // audio
            AddPrepareAudioItem("Pavilion02/Payment/VO_75_thankyou");
            AddPrepareAudioItem("Pavilion02/Payment/VO_76_byebye");
            AddPrepareAudioItem("Pavilion02/Payment/VO_EX01_price");

            // rawimage
            AddPrepareRawImage("Pavilion02/Payment/background");
            AddPrepareRawImage("Pavilion02/Payment/counter");

            // spritesheet
            AddPrepareSpriteSheet("Pavilion02/Payment/Parts01");
        }
        public override void Prepare()
        {
            // Resources are registered before base.Prepare, so the resource list is already filled
            // when the base preparation starts.
            PrepareResources();

            base.Prepare();

            onPrepareDelegateList.Add(() =>
                {
                    return true;
                });

            didPerformDelegateList.Add(OnPerform);
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            FlurryManager.logEvent("Action:Play:Finish:Pavilion02");

            Instantiate<Background>();
            Instantiate<Customer>();
            Instantiate<Counter>();
            price = Instantiate<Price>();
            buttonFinish = Instantiate<ButtonFinish>();
            buttonReplay = Instantiate<ButtonReplay>();

			// The link assembly is chosen by connectivity at the moment Perform runs: AppLink when
			// online, OfflineAdvertise otherwise.
			if (global::ZennoVik.Utilities.HTTP.isConnected)
			{
				Instantiate<AppLink>();
			}
			else
			{
				Instantiate<OfflineAdvertise>();
			}
        }

        /// <summary>
        /// Uses price, buttonFinish and buttonReplay, which stay null until Perform has assigned
        /// them.
        /// </summary>
        private void OnPerform()
        {
            sequence.Init("ShowPaymentScreen")
				.Wait(1f)
                .PlayVoice("Pavilion02/Payment/VO_EX01_price")
                .AddWithWait(() =>
                    {
                        price.Show();
                        // The returned 3 seconds is how long the sequence waits after starting the
                        // price animation before it plays the coin sound.
                        return 3f;
                    })
                .PlaySE("Pavilion02/Payment/SE_72_coin")
                .WaitForFinishPlaySE()
                .PlayVoice("Pavilion02/Payment/VO_75_thankyou")
                .WaitForFinishPlayVoice()
                .PlayVoice("Pavilion02/Payment/VO_76_byebye")
                .AddWithWait(() =>
                    {
                        buttonFinish.Show();
                        buttonReplay.Show();
                        // The buttons appear after the last voice has been started, followed by a
                        // half-second wait.
                        return 0.5f;
                    })
                .Run();
        }
    }
}
