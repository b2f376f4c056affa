/*
 * A water-drop sprite that the player wipes off the car. Wipe counts each call whose position
 * lands in the accepted screen region and plays the wipe sound if no sound effect is already
 * playing. On the 100th counted call it runs a sequence that marks the drop wiped, calls
 * Container.instance.Wiped(), fades the drop out and destroys its GameObject.
 */
using UnityEngine;

using UnityEngine.UI;

using System.Collections;

using ZennoVik;



using ZennoVik.Assemblies.Core;

using ZennoVik.Libraries;

using ZennoVik.Tweens;

using ZennoVik.UI;

using static ZennoVik.Assemblies.Base;

using static ZennoVik.Utilities.Sequence;

using ZennoVik.UI.ThreeE;
using Image = ZennoVik.Assemblies.Core.Image;



namespace Assemblies.Pavilion03.OptionWash

{

	public class WaterDrop_03 : Image, IAssemblySprite

	{

		/// <summary>
		/// Set by the first step of the completion sequence; after that Wipe returns at once.
		/// </summary>
		private bool wiped = default;

		/// <summary>
		/// Number of accepted wipe positions, compared against 100.
		/// </summary>
		private int wipeAmount = default;



		public WaterDrop_03()

		{

		}



		public override void Prepare()

		{

			base.Prepare();



			onPrepareDelegateList.Add(()=>{

				// The sheet number is the car model's enum value plus one, written with two
				// digits; model value 0 gives "WaterDrop_01".
				spriteSheetName = "Pavilion03/OptionWash/WaterDrop_{0:D2}".Sprintf(((int)Models.Pavilion03.Car.instance.model)+1);



				imageName = "water_drop_03";



				return true;

			});

		}



		public override IEnumerator Perform()

		{

			yield return StartCoroutine(base.Perform());

		}



		public void Show()

		{

			FadeIn(1.0f, EaseType.easeInOutSine);

		}



		public void Wipe(Vector2 position) // 拭く

		{

			if(wiped) return;



			// Only x between one eighth and one half of the screen width counts; with a width of
			// 1920 that is 240 < x < 960.
			if(Root.instance.screenDimension.x/2.0f/4 < position.x && position.x < Root.instance.screenDimension.x/2.0f)

			{

				if(-Root.instance.screenDimension.y/2.0f < position.y && position.y < Root.instance.screenDimension.y/2.0f)

				{

					wipeAmount++;



					if(! ResourceLoader.instance.IsPlayingSE())

					{

						ResourceLoader.instance.PlaySE("Pavilion03/OptionWash/SE_wipe");

					}



					// The check uses "at least 100" rather than "equal to 100", so calls made
					// before wiped is set still pass it.
					if(100 <= wipeAmount)

					{

						sequence.Init("WipedWaterDrop_03").Add(()=>{



							wiped = true;



							Container.instance.Wiped();



						}).FadeOutWithWait(this, 0.5f, EaseType.easeInOutSine).Add(()=>{



							Destroy(gameObject);



						}).Run();

					}

				}

			}

		}

	}

}
