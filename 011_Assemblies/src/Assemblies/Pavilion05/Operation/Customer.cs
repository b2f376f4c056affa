/*
 * Plays a customer who walks in, buys a can and hands control back to Container, with positions
 * and offsets that depend on the model's customerType. DoWalk swaps two walk frames while moving,
 * then calls DoBuy; DoBuy clears the shared nowWalking flag so the frame swapping stops
 * overwriting the purchase images. The last step shows the finish background and a CustomerCan
 * with star particles, then calls Container.FinishOperation.
 */
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using UnityEngine;
using Assemblies.Pavilion05.Recycle;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion05.Operation
{
	/// <summary>
	/// Customerのクラス.
	/// </summary>
	public class Customer : Image, IAssemblySprite
	{
		/// <summary>
		/// 歩いているか
		/// </summary>
		private bool nowWalking = true;

		/// <summary>
		/// オレンジパーティクル
		/// </summary>
		private ParticleStarOrange starOrange;

		/// <summary>
		/// イエローパーティクル
		/// </summary>
		private ParticleStarYellow starYellow;

		/// <summary>
		/// Prepares this instance.
		/// </summary>
		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				// The sheet name must match the one FinishCleaning prepared, for example type 6
				// gives "Pavilion05/Operation/Customer6".
				spriteSheetName = ZennoVik.StringExtension.Sprintf("Pavilion05/Operation/Customer{0}", Models.Pavilion05.Operation.instance.customerType);
				imageName = "customer_walk_1";
				return true;
			});
		}

		/// <summary>
		/// Perform this instance.
		/// </summary>
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			DoWalk();
		}

		/// <summary>
		/// 歩く
		/// </summary>
		public void DoWalk()
		{
			// Both frame steps check nowWalking, so the purchase images set by DoBuy are not
			// replaced.
			sequence.InitOrLoad("ImageChanger", true).Add(() =>
			{
				if (nowWalking)
				{
					imageName = "customer_walk_2";
				}
			}).Wait(0.3f).Add(() =>
			{
				if (nowWalking)
				{
					imageName = "customer_walk_1";
				}
			}).Wait(0.3f).Run();

			sequence.InitOrLoad("Walk").Add(() =>
			{
				// Types 5, 6 and 7 drop 25 units and stop at x 75 or 125; any other type walks to
				// x 300. The 3.05 s wait outlasts the 3 s move before DoBuy starts.
				switch (Models.Pavilion05.Operation.instance.customerType)
				{
					case 5:
						position += new Vector2(0, -25);
						MoveToX(75, 3, EaseType.easeOutSine, LoopType.none);
						break;

					case 6:
					case 7:
						position += new Vector2(0, -25);
						MoveToX(125, 3, EaseType.easeOutSine, LoopType.none);
						break;

					default:
						MoveToX(300, 3, EaseType.easeOutSine, LoopType.none);
						break;
				}
			}).Wait(3.05f).Add(() =>
			{
				DoBuy();
			}).Run();
		}

		/// <summary>
		/// 買う
		/// </summary>
		public void DoBuy()
		{
			// This is cleared first, so the walk frames stop before the buy images begin.
			nowWalking = false;
			sequence.InitOrLoad("Buy").Wait(1.0f).Add(() =>
			{
				imageName = "customer_buy1";
				ResourceLoader.instance.PlaySE("Pavilion05/Operation/SE_coin");
			}).Wait(2.0f).Add(() =>
			{
				// The integer Random.Range excludes its upper bound, so an index from 0 to 5 is
				// picked.
				Root.instance.PlayRecordedVoice(UnityEngine.Random.Range(0, 6), true);
			}).Wait(3.0f).WaitForResult(()=>
			{
				return (Root.instance.isPlayingAudio == false);
			}).Add(() =>
			{
				imageName = "customer_buy2";
				switch (Models.Pavilion05.Operation.instance.customerType)
				{
					case 5:
						position -= new Vector2(150, 0);
						break;
				}

				ResourceLoader.instance.PlaySE("Pavilion05/Common/SE_button_on");
			}).Wait(2.0f).Add(() =>
			{
				ResourceLoader.instance.PlaySE("Pavilion05/Operation/SE_drop");
				imageName = "customer_buy3";
				// These offsets are added to earlier ones; for type 5, x ends 300 lower and y 75
				// lower before the reset.
				switch (Models.Pavilion05.Operation.instance.customerType)
				{
					case 5:
						position -= new Vector2(150, 75);
						break;

					case 6:
					case 7:
						position -= new Vector2(0, 50);
						break;
				}

				// The Parts02 sheet is requested 2 s before the CustomerCan that follows is
				// created.
				ResourceLoader.instance.PrepareSpriteSheet("Pavilion05/Operation/Parts02");
			}).Wait(2.0f).Add(() =>
			{
				// Position is reset first, so the per-type finish positions below are absolute
				// rather than added to earlier offsets.
				position = Vector2.zero;
				Container.instance.ShowBackgroundFinish();
				CustomerCan canImg = Instantiate<CustomerCan>();
				imageName = "customer_buyfinish";
				switch (Models.Pavilion05.Operation.instance.customerType)
				{
					case 5:
						position = new Vector2(-400, 0);
						canImg.position = new Vector2(600, canImg.position.y);
						break;

					case 6:
					case 7:
						position = new Vector2(-300, 0);
						canImg.position = new Vector2(500, canImg.position.y);
						break;
				}

				anchor = Anchor.BottomCenter;
				pivot = Pivot.BottomCenter;
				starOrange = canImg.Instantiate<ParticleStarOrange>();
				starYellow = canImg.Instantiate<ParticleStarYellow>();
				ResourceLoader.instance.PlaySE("Pavilion05/Common/SE_finish");
				ResourceLoader.instance.PlayVoice("Pavilion05/Operation/VO_replenish_end");
			}).Wait(5.0f).Add(() =>
			{
				// The particles are removed before FinishOperation switches containers.
				Destroy(starOrange.gameObject);
				Destroy(starYellow.gameObject);
				Container.instance.FinishOperation();
			}).Run();
		}
	}
}
