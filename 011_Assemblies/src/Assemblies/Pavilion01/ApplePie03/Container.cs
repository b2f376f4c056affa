/*
 * Runs the apple pie step where the player spreads jelly and then cuts the pie. Prepare queues the
 * voices, sprite sheets and background to load, then adds a prepare step that binds Escape to the
 * back-to-title prompt. Perform builds the scene and keeps the Sponge and ImgFinger it will drive
 * later. IcnBrush reports jelly progress through PutJelly, and the fourth report starts the cut
 * phase. Sponge then reports each of its three cuts through DoCut, and after the last one a
 * delayed sequence shows the finish effect and a next button. End records the shop phase and
 * switches to the shop container.
 */
using System.Collections;

namespace Assemblies.Pavilion01.ApplePie03
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		/// <summary>
		/// Set in Awake, so it points at the most recently awakened container; IcnBrush and Sponge
		/// call back through it.
		/// </summary>
		static Container _instance = null;
		public static Container instance { get { return _instance; } }

		Sponge sponge = null;
		ImgFinger imgFinger = null;

		public Container()
			: base()
		{
		}

		#region Unity lifecycle

		public override void Awake()
		{
			_instance = this;
		}

		#endregion

		#region Logic methods

		public override void Prepare()
		{
			this.AddPrepareAudioItem("Pavilion01/applepie/VO_guide_cut_pie");
			this.AddPrepareAudioItem("Pavilion01/Decoration/VO_finish");
			this.AddPrepareAudioItem("Pavilion01/applepie/VO_guide_spread_jelly");

			this.AddPrepareSpriteSheet("Pavilion01/ApplePie/APBaking_3");
			this.AddPrepareSpriteSheet("Pavilion01/ApplePie/APBaking_4");
			this.AddPrepareSpriteSheet("Pavilion01/Common/Parts01");
			this.AddPrepareSpriteSheet("Pavilion01/Common/Parts02");
			this.AddPrepareRawImage("Pavilion01/Common/background");

			// The Add* calls come first so the items are already queued when base.Prepare runs.
			base.Prepare();

			this.onPrepareDelegateList.Add(() =>
			{
				Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, UnityEngine.KeyCode.Escape, Root.instance.confirmBackToTitle<Container>);

				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			this.Instantiate<Assemblies.Pavilion01.Common.ButtonPause>().parent = this;

			this.Instantiate<Background>();
			this.Instantiate<Board>();
			// Kept because PutJelly, PrepareCut and DoCut call into this sponge; those callbacks
			// assume Perform has already run.
			this.sponge = this.Instantiate<Sponge>();
			this.Instantiate<IcnBrush>();
			this.imgFinger = this.Instantiate<ImgFinger>();
		}

		/// <summary>
		/// state counts batches of 50 brush drags, so state 4 arrives after 200 drag events.
		/// </summary>
		public void PutJelly(int state)
		{
			this.sponge.PutJelly(state);

			if (state == 4)
			{
				PrepareCut();
			}
		}

		void PrepareCut()
		{
			ZennoVik.Libraries.ResourceLoader.instance.PlayVoice("Pavilion01/applepie/VO_guide_cut_pie");

			this.imgFinger.MoveUpAndDownCut();
			this.sponge.PrepareCut();
		}

		/// <summary>
		/// The cut sound plays on every cut; the switch then moves the finger hint to the next
		/// stroke or, after the third cut, ends the step.
		/// </summary>
		public void DoCut(Sponge.CutState state)
		{
			ZennoVik.Libraries.ResourceLoader.instance.PlaySE("Pavilion01/Processing/SE_cut");

			switch (state)
			{
				case Sponge.CutState.Half:
					this.imgFinger.MoveLeftAndRightCut();
					break;
				case Sponge.CutState.Quarter:
					this.imgFinger.MoveUpRightAndDownLeftCut();
					break;
				case Sponge.CutState.OneEighth:

					// The finger is destroyed here, so imgFinger must not be used after this
					// point.
					UnityEngine.Object.Destroy(this.imgFinger.gameObject);

					// The 1.25 second wait gives the last piece time to finish its one-second
					// slide off screen before the finish effects start.
					this.sequence.InitOrLoad("DoCutEnd")
						.Wait(1.25f)
						.Add(() =>
					{
						PrepareEnd();
					})
						.Run();

					break;
			}
		}

		void PrepareEnd()
		{
			ZennoVik.Libraries.ResourceLoader.instance.StopBGM();

			ZennoVik.Libraries.ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_finish");
			ZennoVik.Libraries.ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_finish");

			this.Instantiate<Assemblies.Pavilion01.Common.Eradiation>();

			this.sequence.InitOrLoad("End")
				.Wait(2.0f)
				.Add(() =>
			{
				this.Instantiate<ButtonNext>();
			})
				.Run();
		}

		/// <summary>
		/// The shop phase is written before the switch.
		/// </summary>
		public void End()
		{
			// データ更新.
			Models.Pavilion01.Shop.instance.phase = Models.Pavilion01.Enumerates.ContainerShopPhase.ReceiveBefore;

			Root.instance.ToggleContainer<Assemblies.Pavilion01.Shop.Container, Container>();
		}

		#endregion
	}
}
