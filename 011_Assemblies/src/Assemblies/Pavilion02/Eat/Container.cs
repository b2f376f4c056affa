/*
 * Eat screen container. Prepare queues voices and sprite sheets named from the current Customer
 * type. Perform creates the scene parts and keeps references to the hamburger and the four
 * customer poses. OnPerform runs as a did-perform delegate: it swaps the poses with Show and Hide
 * on a timed sequence, then switches to the payment container. Customer.instance must be set
 * before Prepare, because these resource names and the parts' images are built from its type
 * strings.
 */
using UnityEngine;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using Models.Pavilion02;
using System.Collections;

namespace Assemblies.Pavilion02.Eat
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		/// <summary>
		/// PrepareResources and OnPerform both build voice names from this prefix, so the queued
		/// and played paths stay the same.
		/// </summary>
		public const string RESOURCE_PREFIX = "Pavilion02/Eat/";

		private CustomerSitDown customerSitDown;
		private CustomerCut customerCut;
		private CustomerEat customerEat;
		private CustomerMumble customerMumble;
		private Hamburg hamburg;

		public static Container instance
		{
			get { return Container._instance; }
		}
		private static Container _instance = null;

		public
		Container()
		{
		}
		public override void
		Awake()
		{
			Container._instance = this;
		}
		private void
		PrepareResources()
		{
			// セリフ
			this.AddPrepareAudioItem(RESOURCE_PREFIX + "VO_66_wait");
			// The delicious voice is chosen by the lower-case customer type. OnPerform plays the
			// same formatted name, so the two strings must match.
			this.AddPrepareAudioItem(RESOURCE_PREFIX + "VO_69_{0}_delicious".Sprintf(Customer.instance.typeLowerString));

			// テーブルのテキスチャ
			this.AddPrepareRawImage("Pavilion02/Order/Sofa");

			// ボタン・ハンバーガー・
			this.AddPrepareSpriteSheet("Pavilion02/Order/Parts01");
			this.AddPrepareSpriteSheet("Pavilion02/Common/Hamburgs");

			// 注文したハンバーガーの持ち方別テキスチャ読み込み
			this.AddPrepareSpriteSheet(RESOURCE_PREFIX + "Customers/{0}01".Sprintf(Customer.instance.typeString));
			// Sheets 01 to 03 use typeString, not the lower-case form. CustomerCut reads sheet 01
			// with the same format.
			this.AddPrepareSpriteSheet(RESOURCE_PREFIX + "Customers/{0}02".Sprintf(Customer.instance.typeString));
			this.AddPrepareSpriteSheet(RESOURCE_PREFIX + "Customers/{0}03".Sprintf(Customer.instance.typeString));
		}
		public override void
		Prepare()
		{
			this.PrepareResources();

			base.Prepare();

			this.onPrepareDelegateList.Add(
				() =>
				{
					return true;
				}
			);

			// OnPerform is registered here rather than called from Perform. It relies on the
			// fields that Perform assigns.
			this.didPerformDelegateList.Add(OnPerform);
		}
		public override IEnumerator
		Perform()
		{
			yield return StartCoroutine(base.Perform());

			this.Instantiate<Background>();
			this.Instantiate<Table>();

			this.Instantiate<TableCutlerySet>();
			this.hamburg = this.Instantiate<Hamburg>();

			this.customerSitDown = this.Instantiate<CustomerSitDown>();
			this.customerCut = this.Instantiate<CustomerCut>();
			this.customerEat = this.Instantiate<CustomerEat>();
			this.customerMumble = this.Instantiate<CustomerMumble>();
		}
		private void
		OnPerform()
		{
			// Wait timeline: 1 s, then the wait voice and the hamburger, 2.5 s, the cut pose, 2.25
			// s, the eat pose, 1 s, the mumble pose, 2.25 s, then the delicious voice and the
			// move, 4 s, and finally the payment container. That makes 13 s of waits in all. Each
			// new pose is shown before the previous one is hidden.
			this.sequence.Init("ShowEatScreen", false).Wait(1.0f).PlayVoice(RESOURCE_PREFIX + "VO_66_wait").AddWithWait(() => { this.hamburg.Show(); return 2.5f; }).
							    AddWithWait(() => { this.customerCut.Show(); this.customerSitDown.Hide(); return 2.25f; }).
							    AddWithWait(() => { this.customerEat.Show(); this.customerCut.Hide(); return 1f; }).
							    AddWithWait(() => { this.customerMumble.Show(); this.customerEat.Hide(); return 2.25f; }).
							    PlayVoice(RESOURCE_PREFIX + "VO_69_{0}_delicious".Sprintf(Customer.instance.typeLowerString)).
							    AddWithWait(() => { this.customerMumble.Move(); return 4f; }).
							    Add(() => { Root.instance.ToggleContainer<Assemblies.Pavilion02.Payment.Container,
																			  Assemblies.Pavilion02.Eat.Container>(); }).
							    Run();
		}
	}
}
