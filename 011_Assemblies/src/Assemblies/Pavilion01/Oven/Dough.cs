/*
 * Dough in the oven pan. For Cake15 it shows pie images chosen by ApplePie's bakeCount, and Bake
 * creates a second Dough and crossfades the two to animate the bake. For other cakes it is a
 * tinted dough shape placed by the filled height, and Bake fades it out while raising it by the
 * baked height.
 */
using Models.Pavilion01;
using UnityEngine;
using ZennoVik;

namespace Assemblies.Pavilion01.Oven
{
	public class Dough : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
	{
		/// <summary>
		/// Base y of the dough before any fill height is added.
		/// </summary>
		private const float initialPositionY = -75.0f;

		public Dough() : base()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				if (Models.Pavilion01.Cake.instance.cakeType == Models.Pavilion01.Enumerates.CakeType.Cake15)
				{
					// A name that is already set is kept; Bake sets the sheet and image on the
					// extra Dough it creates.
					if (imageName.Length == 0)
					{
						if (ApplePie.instance.bakeCount == 0)
						{
							spriteSheetName = "Pavilion01/ApplePie/APBaking_1";
							imageName = "applepie_baking_01";
						}
						else
						{
							spriteSheetName = "Pavilion01/ApplePie/APBaking_3";
							imageName = "applepie_before_bake";
						}

						position = new Vector2(0, -50.0f);
					}
				}
				else
				{
					// For example, a heightFilled of 20 gives y -55.
					position = new Vector3(0, initialPositionY + Cake.instance.heightFilled);

					Color c = Cake.instance.dough.color;
					// Only the RGB of the model's dough colour is used; alpha is forced to fully
					// opaque.
					c.a = 1;
					color = c;

					// The shape's enum name is lowercased into the image name, so a shape named
					// Round would give "dough_02_round".
					imageName = "dough_02_{0}".Sprintf(Models.Pavilion01.Cake.instance.shape.ToString().ToLower());
				}
				
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}

		public void Bake()
		{
			if (Models.Pavilion01.Cake.instance.cakeType == Models.Pavilion01.Enumerates.CakeType.Cake15)
			{
				// The extra Dough starts transparent and fades against this one, so the picture
				// changes by crossfade rather than a hard switch.
				Dough dough = Instantiate<Dough>();

				if (ApplePie.instance.bakeCount == 0)
				{
					dough.spriteSheetName = "Pavilion01/ApplePie/APBaking_1";
					dough.imageName = "applepie_baking_01";
					dough.alpha = 0;

					// Crossfades of 1.875 s, every 2.5 s. First this Dough fades out as the copy
					// appears, then it returns as baking_03 while the copy fades, and then the
					// copy comes back as baking_04.
					sequence.Init("Bake")
						.MoveToY(this, -120.0f, Oven.Container.BAKE_DURATION)
						.Add(() =>
						{
							FadeOut(1.875f, ZennoVik.Tweens.EaseType.easeInQuad);
							dough.FadeIn(1.875f, ZennoVik.Tweens.EaseType.easeOutQuad);
						})
						.Wait(2.5f)
						.Add(() =>
						{
							spriteSheetName = "Pavilion01/ApplePie/APBaking_2";
							imageName = "applepie_baking_03";
							FadeIn(1.875f, ZennoVik.Tweens.EaseType.easeOutQuad);
							dough.FadeOut(1.875f, ZennoVik.Tweens.EaseType.easeInQuad);
						})
						.Wait(2.5f)
						.Add(() =>
						{
							FadeOut(1.875f, ZennoVik.Tweens.EaseType.easeInQuad);
							dough.spriteSheetName = "Pavilion01/ApplePie/APBaking_2";
							dough.imageName = "applepie_baking_04";
							dough.FadeIn(1.875f, ZennoVik.Tweens.EaseType.easeOutQuad);
						})
						.Run();
				}
				else 
				{
					dough.spriteSheetName = "Pavilion01/ApplePie/APBaking_3";
					dough.imageName = "applepie_after_bake";
					dough.alpha = 0;
					sequence.Init("Bake")
						.Add(() =>
						{
							// On a repeat bake, the after-bake picture fades in over the whole
							// bake length.
							dough.FadeIn(Oven.Container.BAKE_DURATION, ZennoVik.Tweens.EaseType.easeOutQuad);
						})
						.Run();
				}
			}
			else 
			{
				sequence.Init("Bake")
					.Add(() =>
					{
						FadeOut(Oven.Container.BAKE_DURATION, ZennoVik.Tweens.EaseType.easeInQuad);
						// Rises to -75 + heightFilled + heightBaked in 5 s while fading out over
						// 7.5 s; with heights of 20 and 15 it ends at y -40.
						MoveToY(initialPositionY + Cake.instance.heightFilled + Cake.instance.heightBaked, 5.0f, ZennoVik.Tweens.EaseType.easeInOutSine);
					})
				.Run();
			}
		}

	}
}
