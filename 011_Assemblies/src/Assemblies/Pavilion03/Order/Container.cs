/*
 * Runs the order scene in one of two modes, chosen by GameData.instance.process: Order or
 * OrderComplete. Prepare queues the images, sprite sheets and audio that the current mode uses.
 * Perform then creates the background, customer, staff and balloon, plus parts that belong to that
 * mode. OnPerform, registered as a did-perform callback, runs a timed sequence that voices the
 * characters. The Order sequence ends by switching to the Window container, and the OrderComplete
 * sequence ends by switching to the Payment container. Any other process value loads and runs
 * nothing extra.
 */
using UnityEngine;

using UnityEngine.UI;

using System.Collections;

using ZennoVik.Assemblies.Core;

using ZennoVik.Libraries;

using static ZennoVik.Utilities.Sequence;

using static ZennoVik.Assemblies.Base;

using ZennoVik;

using UniRx;



using Models.Pavilion03;

using Assemblies.Pavilion03.Common;

using Assemblies.Pavilion03.Window;

using Assemblies.Pavilion03.Payment;



namespace Assemblies.Pavilion03.Order

{

	public class Container : ZennoVik.Assemblies.Core.Container

	{				

		/// <summary>
		/// Shared prefix for order assets; Customer and Staff build their voice names from it.
		/// </summary>
		public const string RESOURCE_PREFIX = "Pavilion03/Order/";



		public Container()

		{

		}



		/// <summary>
		/// Set to the most recent instance in Awake, with no check for one already present.
		/// </summary>
		private static Container _instance = null;



		public static Container instance { get{ return _instance; }}



		/// <summary>
		/// These references are filled in Perform and used by the sequences. effectiveLine and the
		/// two particle fields stay null unless the mode is OrderComplete.
		/// </summary>
		private Staff staff = null;

		private Customer customer = null;

		private Balloon balloon = null;

		private EffectiveLine effectiveLine = null;

		private ParticleTwinkleWhite particleTwinkleWhite = null;

		private ParticleTwinkleYellow particleTwinkleYellow = null;



		public override void Awake()

		{

			_instance = this;

		}



		private void PrepareResources()

		{

			AddPrepareRawImage("Pavilion03/Order/background");

			// Two-digit index file names; car index 4 queues "Pavilion03/Order/Cars/car_04", the
			// same path CustomerCar loads.
			AddPrepareRawImage(RESOURCE_PREFIX+"Cars/car_{0:D2}".Sprintf(Models.Pavilion03.Car.instance.index));

			AddPrepareRawImage(RESOURCE_PREFIX+"Customers/customer_{0:D2}".Sprintf(Models.Pavilion03.Customer.instance.index));



			AddPrepareSpriteSheet("Pavilion03/Common/Parts01");

			AddPrepareSpriteSheet("Pavilion03/Order/Parts01");



			// Each mode loads only the voices its sequence plays, so a sequence for one mode would
			// not find the other mode's audio.
			switch(GameData.instance.process)

			{

				case GameData.Process.Order:

				{

					AddPrepareAudioItem("Pavilion03/Common/SE_finish");

					AddPrepareAudioItem("Pavilion03/Common/SE_order_stop");



					AddPrepareAudioItem(RESOURCE_PREFIX+"VO_customer_order_{0:D2}".Sprintf(Models.Pavilion03.Customer.instance.index));

					AddPrepareAudioItem(RESOURCE_PREFIX+"VO_staff_ok_{0:D2}".Sprintf(Models.Pavilion03.Staff.instance.index));

					AddPrepareAudioItem(RESOURCE_PREFIX+"VO_staff_order_{0:D2}".Sprintf(Models.Pavilion03.Staff.instance.index));

					AddPrepareAudioItem(RESOURCE_PREFIX+"VO_staff_window_{0:D2}".Sprintf(Models.Pavilion03.Staff.instance.index));



					break;

				}



				case GameData.Process.OrderComplete:

				{

					AddPrepareAudioItem("Pavilion03/Common/BGM_welcome");

					AddPrepareAudioItem("Pavilion03/Common/SE_check_order");

					AddPrepareAudioItem("Pavilion03/Order/SE_order_complete");

					AddPrepareAudioItem("Pavilion03/Order/VO_check_order");



					AddPrepareAudioItem(RESOURCE_PREFIX+"VO_customer_thx_{0:D2}".Sprintf(Models.Pavilion03.Customer.instance.index));

					AddPrepareAudioItem(RESOURCE_PREFIX+"VO_staff_order_complete_{0:D2}".Sprintf(Models.Pavilion03.Staff.instance.index));

					AddPrepareAudioItem(RESOURCE_PREFIX+"VO_staff_waiting_{0:D2}".Sprintf(Models.Pavilion03.Staff.instance.index));



					AddPrepareRawImage("Pavilion03/Order/effective_line");



					break;

				}



				default:

				{

					break;

				}

			}

		}



		public override void Prepare()

		{

			// Resources are queued before base.Prepare is called.
			PrepareResources();



			base.Prepare();



			onPrepareDelegateList.Add(()=>{

				// Entering the Order mode clears the ordered flag.
				if(GameData.Process.Order == GameData.instance.process)

				{

					GameData.instance.ordered = false;

				}



				return true;

			});



			didPerformDelegateList.Add(OnPerform);

		}



		public override IEnumerator Perform()

		{

			yield return StartCoroutine(base.Perform());



			// The welcome music starts only for OrderComplete, using the track queued by
			// PrepareResources.
			if(GameData.Process.OrderComplete == GameData.instance.process)

			{

				ResourceLoader.instance.PlayBGM("Pavilion03/Common/BGM_welcome", false, 0f, 0.25f);

			}



			// Escape opens the back-to-title confirmation for this container.
			Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);



			// Parts are created in this order: background, then customer, then staff, then
			// balloon.
			this.Instantiate<Background>();



			customer = this.Instantiate<Customer>();

			staff = this.Instantiate<Staff>();

			balloon = this.Instantiate<Balloon>();



			// Only the Order mode gets a pause button. Only OrderComplete creates the celebration
			// line and particles that its sequence later plays.
			switch(GameData.instance.process)

			{

				case GameData.Process.Order:

				{

					this.Instantiate<ButtonPause>();

								

					break;

				}

		

				case GameData.Process.OrderComplete:

				{

					effectiveLine = this.Instantiate<EffectiveLine>();



					particleTwinkleWhite = this.Instantiate<ParticleTwinkleWhite>();

					particleTwinkleYellow = this.Instantiate<ParticleTwinkleYellow>();



					break;

				}



				default:

				{

					break;

				}

			}

		}



		/// <summary>
		/// Called through didPerformDelegateList; it reads the same process value that chose the
		/// resources and parts.
		/// </summary>
		private void OnPerform()

		{

			switch(GameData.instance.process)

			{

				case GameData.Process.Order:

				{

					ShowOrderScreen();

					

					break;

				}



				case GameData.Process.OrderComplete:

				{	

					ShowOrderCompleteScreen();



					break;

				}



				default:

				{

					break;

				}

			}

		}



		private void ShowOrderScreen()

		{

			// Timeline: wait 1, the staff asks for the order, wait for that voice to finish, then
			// 0.5 later the customer answers and the balloon shows. After 3.5 to 4.0 the balloon
			// stops; 4.5 later the finish sound and the staff OK play, and 5 later the scene
			// switches to the window.
			sequence.Init("ShowOrderScreen").Wait(1).Add(()=>{



				staff.TalkOrder();



			}).WaitForFinishPlayVoice().Wait(0.5f).Add(()=>{



				customer.TalkOrder();



				balloon.Show();



			}).Wait(UnityEngine.Random.Range(3.5f, 4.0f)).Add(()=>{



				balloon.Stop();



			}).Wait(4.5f).PlaySE("Pavilion03/Common/SE_finish").Add(()=>{



				staff.TalkOK();



			}).Wait(5).Add(()=>{



				Root.instance.ToggleContainer<Assemblies.Pavilion03.Window.Container, Assemblies.Pavilion03.Order.Container>();		



			}).Run();

		}



		private void ShowOrderCompleteScreen()

		{

			// The check sign is shown three times, 1.5 apart. Then the staff speaks, the balloon
			// hides and the customer thanks, and the effects play before the switch to payment 6
			// later.
			sequence.Init("ShowOrderCompleteScreen").Add(()=>{



				balloon.Show();



			}).Wait(1).Add(()=>{



				staff.TalkWaiting();



			}).Wait(2.5f).PlayVoice("Pavilion03/Order/VO_check_order").WaitForFinishPlayVoice().Wait(0.5f).Add(()=>{



				balloon.ShowCheckSign();



			}).Wait(1.5f).Add(()=>{



				balloon.ShowCheckSign();



			}).Wait(1.5f).Add(()=>{



				balloon.ShowCheckSign();



			}).Wait(1).Add(()=>{



				staff.TalkOrderComplete();



			}).Wait(3).Add(()=>{



				balloon.Hide();



				customer.TalkThx();



			}).Wait(4).PlaySE("Pavilion03/Order/SE_order_complete").Add(()=>{



				// These four calls depend on the fields set in the OrderComplete branch of
				// Perform.
				effectiveLine.Show();



				customer.Show();



				particleTwinkleWhite.Play();

				particleTwinkleYellow.Play();



			}).Wait(6.0f).Add(()=>{



				Root.instance.ToggleContainer<Assemblies.Pavilion03.Payment.Container, Assemblies.Pavilion03.Order.Container>();



			}).Run();

		}

	}

}
