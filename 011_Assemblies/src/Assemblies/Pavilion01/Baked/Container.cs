/*
 * Shows the freshly baked sponge and then moves on to the next step. Prepare queues the
 * background, the wire and the baked image taken from the cake model. Perform runs a single
 * sequence. It builds the scene, starts the steam, plays the success sound, waits, plays the cheer
 * voice and then switches container. For Cake15 the next step depends on the apple pie bake count:
 * ApplePie02 when it is 0, ApplePie03 otherwise. Every other cake type goes to Processing.
 */
using System.Collections;

namespace Assemblies.Pavilion01.Baked
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		public Container()
			: base()
		{
		}

		#region Logic methods

		public override void Prepare()
		{
			this.AddPrepareAudioItem("Pavilion01/Baked/VO_cheer_baked_01");

			this.AddPrepareRawImage("Pavilion01/Common/background");
			this.AddPrepareRawImage("Pavilion01/Baked/wire");

			// ケーキ型に合わせて変更.
			this.AddPrepareRawImage(Models.Pavilion01.Cake.instance.sponge.imageNameBaked);

			base.Prepare();

			this.onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			// Init is used here, while other steps call InitOrLoad.
			this.sequence.Init("Baked")
				.Add(() =>
			{
				Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, UnityEngine.KeyCode.Escape, Root.instance.confirmBackToTitle<Container>);

				this.Instantiate<Assemblies.Pavilion01.Common.ButtonPause>().parent = this;

				this.Instantiate<Background>();
				this.Instantiate<Wire>();

				// ケーキ型に合わせて変更.
				if (Models.Pavilion01.Cake.instance.cakeType == Models.Pavilion01.Enumerates.CakeType.Cake15)
				{
					var sprite = this.Instantiate<SpongeSprite>();
					if (Models.Pavilion01.ApplePie.instance.bakeCount == 0)
					{
						sprite.spriteSheetName = "Pavilion01/ApplePie/APBaking_2";
						sprite.imageName = "applepie_baking_04";
					}
					else
					{
						sprite.spriteSheetName = "Pavilion01/ApplePie/APBaking_3";
						sprite.imageName = "applepie_after_bake";
					}
				}
				else
				{
					this.Instantiate<Sponge>();
				}

				// The flag is set inside the first step, once the scene objects exist.
				performed = true;
			})
				.Add(() =>
			{
				this.Instantiate<ParticleSteam>();
			})
				.PlaySE("Pavilion01/Common/SE_succeed")
				.Wait(1.5f)
				.PlayVoice("Pavilion01/Baked/VO_cheer_baked_01", 2f)
				.Add(() =>
			{
				if (Models.Pavilion01.Cake.instance.cakeType == Models.Pavilion01.Enumerates.CakeType.Cake15)
				{
					if (Models.Pavilion01.ApplePie.instance.bakeCount == 0)
						Root.instance.ToggleContainer<Assemblies.Pavilion01.ApplePie02.Container, Container>();
					else
						Root.instance.ToggleContainer<Assemblies.Pavilion01.ApplePie03.Container, Container>();
				}
				else
				{
					Root.instance.ToggleContainer<Assemblies.Pavilion01.Processing.Container, Container>();
				}
			})
				.Run();
		}

		#endregion
	}
}
