/*
 * Oven scene. Prepare preloads the guide voices, sprite sheets and sponge image the chosen cake
 * needs. Perform builds the scene parts and plays the opening guide, and BeginBake, called from
 * the oven Button, runs the timed bake and then switches to the Baked container. Parts reach this
 * container through the static instance set in Awake. pan, heated and gauge are filled in
 * Perform's Init step, so BeginBake relies on that step having run; sheet and stone exist only on
 * the first Cake15 bake, the only case in which BeginBake uses them.
 */
using Models.Pavilion01;
using UnityEngine;

namespace Assemblies.Pavilion01.Oven
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		/// <summary>
		/// Shared bake length in seconds, used by the gauge fill and the dough tweens.
		/// </summary>
		public const float BAKE_DURATION = 7.5f;

		public Heated heated;
		public Gauge gauge;
		public Pan pan;
		
		private Sheet sheet;
		private Stone stone;

		private static Container _instance = null;
		public static Container instance
		{
			get { return _instance; }
		}

		public Container() : base()
		{
		}

		public override void Awake()
		{
			// The most recently awakened container becomes the one that Button and the other parts
			// reach through instance.
			_instance = this;
		}

		public override void Prepare()
		{
			if (Cake.instance.cakeType == Models.Pavilion01.Enumerates.CakeType.Cake15)
			{
				AddPrepareAudioItem(Models.Pavilion01.ApplePie.instance.bakeCount == 0 ? "Pavilion01/applepie/VO_guide_bake_pie_1st" : "Pavilion01/applepie/VO_guide_bake_pie_2nd");
			}
			else 
			{
				AddPrepareAudioItem("Pavilion01/Oven/VO_guide_01");
			}

			// Preloads exactly the follow-up guide voices that BeginBake plays for the same case:
			// Cake16 and a repeat Cake15 bake get only VO_guide_03, and a first Cake15 bake gets
			// only VO_guide_02.
			switch (Cake.instance.cakeType)
			{
				case Models.Pavilion01.Enumerates.CakeType.Cake15:
					if (ApplePie.instance.bakeCount == 0)
					{
						AddPrepareAudioItem("Pavilion01/Oven/VO_guide_02");
					}
					else
					{
						AddPrepareAudioItem("Pavilion01/Oven/VO_guide_03");
					}
					break;
				case Models.Pavilion01.Enumerates.CakeType.Cake16:
					AddPrepareAudioItem("Pavilion01/Oven/VO_guide_03");
					break;
				default:
					AddPrepareAudioItem("Pavilion01/Oven/VO_guide_02");
					AddPrepareAudioItem("Pavilion01/Oven/VO_guide_03");
					break;
			}

			AddPrepareSpriteSheet("Pavilion01/Oven/Parts01");
			AddPrepareSpriteSheet("Pavilion01/Oven/Parts02");
			// The pan sheet and the sponge baking image depend on Cake.instance, so the cake must
			// be chosen before this container prepares.
			AddPrepareSpriteSheet(Cake.instance.pan.spriteSheetName);

			AddPrepareRawImage(Cake.instance.sponge.imageNameBaking);

			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}
		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			sequence.Init("Init").Add(() =>
			{
				Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.confirmBackToTitle<Container>);

				Instantiate<Assemblies.Pavilion01.Common.ButtonPause>().parent = this;
				Instantiate<Background>();
				Instantiate<Panel>();
				Instantiate<Wire>();
				pan = Instantiate<Pan>();
				heated = Instantiate<Heated>();
				gauge = Instantiate<Gauge>();
				performed = true;

				// Sheet and Stone are built only on the first Cake15 bake, and the voice played
				// matches the one preloaded in Prepare.
				if (Cake.instance.cakeType == Models.Pavilion01.Enumerates.CakeType.Cake15)
				{
					if (ApplePie.instance.bakeCount == 0)
					{
						sheet = Instantiate<Sheet>();
						stone = Instantiate<Stone>();
					}

					ZennoVik.Libraries.ResourceLoader.instance.PlayVoice(ApplePie.instance.bakeCount == 0 ? "Pavilion01/applepie/VO_guide_bake_pie_1st" : "Pavilion01/applepie/VO_guide_bake_pie_2nd", true);
					
				}
				else 
				{
					ZennoVik.Libraries.ResourceLoader.instance.PlayVoice("Pavilion01/Oven/VO_guide_01", true);
				}
			}).Run();
		}

		public void BeginBake()
		{
			// Timeline: the switch sound plays, then a 0.5 s wait, then the baking sound, and then
			// the heat, gauge and dough animations start. Steam appears 0.5 s later, and after a
			// further 9.5 s the Baked container replaces this one.
			sequence.Init("BeginBake")
				.PlaySE("Pavilion01/Oven/SE_switch", 0.5f)
				.Wait(0.5f)
				.PlaySE("Pavilion01/Oven/SE_baking")
				.Add(() =>
				{
					heated.FadeIn(2.5f);
					gauge.gaugeMask.Progress();
					pan.dough.Bake();

					switch (Cake.instance.cakeType)
					{
						case Models.Pavilion01.Enumerates.CakeType.Cake15:
							if (ApplePie.instance.bakeCount == 0)
							{
								sheet.Bake();
								stone.Bake();

								// Voice cues run on the separate "_blank" sequence; here
								// VO_guide_02 plays 2 s after this step.
								sequence.InitOrLoad("_blank").Wait(2.0f).PlayVoice("Pavilion01/Oven/VO_guide_02").Run();
							}
							else
							{
								sequence.InitOrLoad("_blank").Wait(6.0f).PlayVoice("Pavilion01/Oven/VO_guide_03").Run();
							}
							break;
						case Models.Pavilion01.Enumerates.CakeType.Cake16:

							pan.sponge.Bake();

							sequence.InitOrLoad("_blank").Wait(6.0f).PlayVoice("Pavilion01/Oven/VO_guide_03").Run();

							break;
						default:
							pan.sponge.Bake();

							// VO_guide_02 plays 2 s after this step and VO_guide_03 4 s after
							// that, 6 s in, which is the same point the other branches use for
							// VO_guide_03.
							sequence.InitOrLoad("_blank").Wait(2.0f).PlayVoice("Pavilion01/Oven/VO_guide_02").Wait(4.0f).PlayVoice("Pavilion01/Oven/VO_guide_03").Run();


							break;
					}
				}).Wait(0.5f)
				.Add(() =>
				{
					Instantiate<ParticleSteam>();
				}).Wait(9.5f)
				.Add(() =>
				{
					Root.instance.ToggleContainer<Assemblies.Pavilion01.Baked.Container, Container>();
				})
			.Run();
		}

	}
}
