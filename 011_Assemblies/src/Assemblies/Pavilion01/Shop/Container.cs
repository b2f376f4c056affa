/*
 * Shop scene that plays one step of the cake story, chosen by the shared shop model's phase.
 * Prepare queues the BGM, that phase's voice clips, the sprite sheets and the raw images before
 * calling base.Prepare, and Perform runs the base and then RunPhase. Each phase method builds a
 * named sequence that creates the scene pieces, plays voices and finally switches to the Menu,
 * Prepare, Package or Last container. The properties keep the created pieces so that later steps
 * can act on them.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion01.Shop
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		/// <summary>
		/// Overwritten by each Awake, so instance returns the most recently awakened shop
		/// container, or null before any has awakened.
		/// </summary>
		private static Container _instance = null;

		public AutoDoor autoDoorLeft
		{
			get;
			set;
		}

		public AutoDoor autoDoorRight
		{
			get;
			set;
		}

		public Customer customer
		{
			get;
			set;
		}

		public Staff staff
		{
			get;
			set;
		}

		/// <summary>
		/// balloon and reservedCake are set only in the ReserveAfter phase and are destroyed before
		/// that phase ends.
		/// </summary>
		public Balloon balloon
		{
			get;
			set;
		}

		public ReservedCake reservedCake
		{
			get;
			set;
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
			AddPrepareAudioItem("Pavilion01/Shop/BGM_shop");
			switch (Models.Pavilion01.Shop.instance.phase)
			{
				case Models.Pavilion01.Enumerates.ContainerShopPhase.ReserveBefore:
					{
						// Both models are reset before any voice name or sprite sheet name is read
						// from them below, so this phase works from the reset state.
						Models.Pavilion01.Customer.instance.Reset();
						Models.Pavilion01.Staff.instance.Reset();
						AddPrepareAudioItem("Pavilion01/Shop/VO_" + Models.Pavilion01.Staff.instance.CreateVoiceName("welcome"));
						AddPrepareAudioItem("Pavilion01/Shop/VO_" + Models.Pavilion01.Staff.instance.CreateVoiceName("order"));
					}
					break;

				case Models.Pavilion01.Enumerates.ContainerShopPhase.ReceiveBefore:
					{
						AddPrepareAudioItem("Pavilion01/Shop/VO_" + Models.Pavilion01.Staff.instance.CreateVoiceName("welcome"));
						AddPrepareAudioItem("Pavilion01/Shop/VO_" + Models.Pavilion01.Customer.instance.CreateVoiceName("request_receive"));
					}
					break;

				case Models.Pavilion01.Enumerates.ContainerShopPhase.ReceiveAfter:
					{
						AddPrepareAudioItem("Pavilion01/Shop/VO_" + Models.Pavilion01.Staff.instance.CreateVoiceName("check"));
						AddPrepareAudioItem("Pavilion01/Shop/VO_" + Models.Pavilion01.Staff.instance.CreateVoiceName("thanks_again"));
					}
					break;
			}

			AddPrepareSpriteSheet("Pavilion01/Shop/Parts01");
			AddPrepareSpriteSheet(Models.Pavilion01.Staff.instance.spriteSheetName);
			AddPrepareSpriteSheet(Models.Pavilion01.Customer.instance.spriteSheetName);

#pragma warning disable 618
			// These paths must match the imageName values that Background01 and Background02 build
			// from the same season constant.
			AddPrepareRawImage("Pavilion01/Shop/{0}/background_01".Sprintf(Models.Pavilion01.Pavilion01.EVENT_SEASON));
			AddPrepareRawImage("Pavilion01/Shop/{0}/background_02".Sprintf(Models.Pavilion01.Pavilion01.EVENT_SEASON));
#pragma warning restore 618

			AddPrepareRawImage("Pavilion01/Shop/show_case");

			base.Prepare();

			onPrepareDelegateList.Add(
				delegate ()
				{
					return true;
				}
			);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			// RunPhase comes after base.Perform, so the phase sequence starts only once the base
			// coroutine has finished.
			RunPhase();
		}

		public void RunPhase()
		{
			// A phase outside these four starts nothing, and only ReserveBefore logs the
			// play-start analytics event.
			switch (Models.Pavilion01.Shop.instance.phase)
			{
				case Models.Pavilion01.Enumerates.ContainerShopPhase.ReserveBefore:
					FlurryManager.logEvent("Action:Play:Start:Pavilion01");
					PhaseReserveBefore();
					break;
				case Models.Pavilion01.Enumerates.ContainerShopPhase.ReserveAfter:
					PhaseReserveAfter();
					break;
				case Models.Pavilion01.Enumerates.ContainerShopPhase.ReceiveBefore:
					PhaseReceiveBefore();
					break;
				case Models.Pavilion01.Enumerates.ContainerShopPhase.ReceiveAfter:
					PhaseReceiveAfter();
					break;
			}
		}

		public void PhaseReserveBefore()
		{
			ResourceLoader.instance.PlayBGM("Pavilion01/Shop/BGM_shop", false, 0f, 0.5f);
			// The first step builds the scene, so customer and staff exist before their status
			// checks. Those checks return both to Normal through the views, which also update the
			// models. After 2 s the welcome and order voices play, then the scene switches to
			// Menu.
			sequence.Init("ReserveBefore", false, -1)
				.Add(
					delegate ()
					{
						Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.confirmBackToTitle<Container>);

						Instantiate<Common.ButtonPause>().parent = this;
						InstantiateCommonComponents(AutoDoor.Status.Close);

						if (Models.Pavilion01.Customer.instance.status != Models.Pavilion01.Enumerates.CustomerStatus.Normal)
						{
							customer.ChangeStatus(Models.Pavilion01.Enumerates.CustomerStatus.Normal);
						}

						if (Models.Pavilion01.Staff.instance.status != Models.Pavilion01.Enumerates.StaffStatus.Normal)
						{
							staff.ChangeStatus(Models.Pavilion01.Enumerates.StaffStatus.Normal);
						}
					}
				)
				.Wait(2f)
				.PlayVoice("Pavilion01/Shop/VO_" + Models.Pavilion01.Staff.instance.CreateVoiceName("welcome"), 0.5f, false)
				.PlayVoice("Pavilion01/Shop/VO_" + Models.Pavilion01.Staff.instance.CreateVoiceName("order"), 0.5f, false)
				.Add(
					delegate ()
					{
						Root.instance.ToggleContainer<Menu.Container, Container>();
					}
				)
				.Run();
		}

		public void PhaseReserveAfter()
		{
			// The balloon and cake appear with the scene. Voice names are built while the chain is
			// assembled, so the cake-type suffix is read once, when this method runs. Both objects
			// are destroyed before the OpenMouse status and the look_forward voice, then the scene
			// switches to Prepare.
			sequence.Init("ReserveAfter", false, -1)
				.Add(
					delegate ()
					{
						Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.confirmBackToTitle<Container>);

						Instantiate<Common.ButtonPause>().parent = this;
						InstantiateCommonComponents(AutoDoor.Status.Close);

						balloon = Instantiate<Balloon>();
						reservedCake = Instantiate<ReservedCake>();
					}
				)
				.Wait(1f)
				.PlayVoice("Pavilion01/Shop/VO_" + Models.Pavilion01.Staff.instance.CreateVoiceName(AppendVoiceSuffixByCakeType("confirm")), 0.5f, false)
				.PlayVoice("Pavilion01/Shop/VO_" + Models.Pavilion01.Staff.instance.CreateVoiceName("accept"), 0.5f, false)
				.Add(
					delegate ()
					{
						UnityEngine.Object.Destroy(reservedCake.gameObject);
						UnityEngine.Object.Destroy(balloon.gameObject);

						customer.ChangeStatus(Models.Pavilion01.Enumerates.CustomerStatus.OpenMouse);
					}
				)
				.PlayVoice("Pavilion01/Shop/VO_" + Models.Pavilion01.Customer.instance.CreateVoiceName("look_forward"), 1f, false)
				.Add(
					delegate ()
					{
						Root.instance.ToggleContainer<Prepare.Container, Container>();
					}
				)
				.Run();
		}

		public void PhaseReceiveBefore()
		{
			ResourceLoader.instance.PlayBGM("Pavilion01/Shop/BGM_shop", false, 0f, 0.5f);
			// Doors start open and close after the welcome voice, while the customer's request
			// plays. WaitForFinishPlayVoice holds the switch to Package until that voice ends.
			// This phase adds no Escape handler or pause button.
			sequence.Init("ReceiveBefore", false, -1)
				.Add(
					delegate ()
					{
						InstantiateCommonComponents(AutoDoor.Status.Open);
					}
				)
				.Wait(1f)
				.PlayVoice("Pavilion01/Shop/VO_" + Models.Pavilion01.Staff.instance.CreateVoiceName("welcome"), 0.5f, false)
				.Add(
					delegate ()
					{
						autoDoorLeft.Close();
						autoDoorRight.Close();
					}
				)
				.PlayVoice("Pavilion01/Shop/VO_" + Models.Pavilion01.Customer.instance.CreateVoiceName("request_receive"), 1f, false)
				.WaitForFinishPlayVoice()
				.Add(
					delegate ()
					{
						Root.instance.ToggleContainer<Package.Container, Container>();
					})
				.Run();
		}

		public void PhaseReceiveAfter()
		{
			// After the check voice and both sound effects, the wait lets the voice end before the
			// smile and delivery. 2.5 s later the customer goes home and the staff returns to
			// Normal, then thanks_again plays before the switch to Last.
			sequence.Init("ReceiveAfter", false, -1)
				.Add(
					delegate ()
					{
						InstantiateCommonComponents(AutoDoor.Status.Close);
					}
				)
				.Wait(1f)
				.PlayVoice("Pavilion01/Shop/VO_" + Models.Pavilion01.Staff.instance.CreateVoiceName("check"), 1.5f, false)
				.PlaySE("Pavilion01/Shop/SE_pos", 0f, false)
				.PlaySE("Pavilion01/Shop/SE_coin", 0f, false)
				.WaitForFinishPlayVoice()
				.Add(
					delegate ()
					{
						customer.ChangeStatus(Models.Pavilion01.Enumerates.CustomerStatus.Smile);
						staff.ChangeStatus(Models.Pavilion01.Enumerates.StaffStatus.Delivery);
					}
				)
				.Wait(2.5f)
				.Add(
					delegate ()
					{
						customer.ChangeStatus(Models.Pavilion01.Enumerates.CustomerStatus.GoHome);
						staff.ChangeStatus(Models.Pavilion01.Enumerates.StaffStatus.Normal);
					}
				)
				.PlayVoice("Pavilion01/Shop/VO_" + Models.Pavilion01.Staff.instance.CreateVoiceName("thanks_again"), 2f, false)
				.Add(
					delegate ()
					{
						Root.instance.ToggleContainer<Last.Container, Container>();
					}
				)
				.Run();
		}

		/// <summary>
		/// Each phase calls this once from its first sequence step. Placement and status are
		/// assigned right after each door is created because AutoDoor's prepare delegate returns
		/// false while either is unset. Customer and staff copy their sheet and image names from
		/// the models.
		/// </summary>
		private void InstantiateCommonComponents(AutoDoor.Status autoDoorStatus)
		{
			Instantiate<Background01>();
			Instantiate<Background02>();
			Instantiate<ShowCase>();

			autoDoorLeft = Instantiate<AutoDoor>();
			autoDoorLeft.placement = AutoDoor.Placement.Left;
			autoDoorLeft.status = autoDoorStatus;
			autoDoorRight = Instantiate<AutoDoor>();
			autoDoorRight.placement = AutoDoor.Placement.Right;
			autoDoorRight.status = autoDoorStatus;

			customer = Instantiate<Customer>();
			customer.spriteSheetName = Models.Pavilion01.Customer.instance.spriteSheetName;
			customer.imageName = Models.Pavilion01.Customer.instance.imageName;
			staff = Instantiate<Staff>();
			staff.spriteSheetName = Models.Pavilion01.Staff.instance.spriteSheetName;
			staff.imageName = Models.Pavilion01.Staff.instance.imageName;

			performed = true;
		}

		/// <summary>
		/// Example: with a Special cake, confirm becomes confirm_special; any other cake type gives
		/// confirm_normal.
		/// </summary>
		private string AppendVoiceSuffixByCakeType(string name)
		{
			if (Models.Pavilion01.Cake.instance.cakeType == Models.Pavilion01.Enumerates.CakeType.Special)
			{
				return name + "_special";
			}
			else
			{
				return name + "_normal";
			}
		}
	}
}
