/*
 * Runs the apple-pie preparation as a chain of steps, with child images calling back through the
 * static instance. Prepare queues the audio, sprite sheets and background, then registers Escape
 * to confirm a return to the title. Perform clears the model, starts the BGM and guide voice, and
 * creates the pause button, background, Dough and finger hint. The steps then advance through
 * expand, cutting, forming, three rims, the cooking sheet and the stone. End switches to the oven.
 * The steps share the dough, imgFinger and stick fields, so they must run in that order.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Main.Caravan;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using UnityEngine;

namespace Assemblies.Pavilion01.ApplePie01
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		#region Exposed variables

		private static Container _instance = null;
		public static Container instance {
			get {
				return _instance;
			}
		}

		#endregion

		#region Fields

		/// <summary>
		/// Set in Perform and PrepareExpand and used by every later step; calling a step before
		/// Perform finds them null.
		/// </summary>
		private ImgFinger imgFinger;
		private Dough dough;
		private Stick stick;

		#endregion

		#region Lifecycle

		public override void Awake()
		{
			_instance = this;
		}

		public override void Prepare()
		{
			AddPrepareAudioItem("Pavilion01/Prepare/BGM_cook");
			AddPrepareAudioItem("Pavilion01/Prepare/VO_guide_01");
			// The voice and sheet names queued here match those the later steps use, such as
			// APDough_3 for DoCut and APDough_4 for PrepareForming.
			AddPrepareAudioItem("Pavilion01/applepie/VO_guide_put_surround_dough");
			AddPrepareAudioItem("Pavilion01/applepie/VO_guide_put_cooking_sheet");
			AddPrepareAudioItem("Pavilion01/applepie/VO_guide_dough_fold");
			AddPrepareAudioItem("Pavilion01/applepie/VO_guide_cut_pastry");
			AddPrepareAudioItem("Pavilion01/applepie/VO_guide_dough_roll_up");
			AddPrepareAudioItem("Pavilion01/applepie/VO_guide_put_cooking_stone");
			AddPrepareSpriteSheet("Pavilion01/ApplePie/APDough_1");
			AddPrepareSpriteSheet("Pavilion01/ApplePie/APDough_2");
			AddPrepareSpriteSheet("Pavilion01/ApplePie/APDough_3");
			AddPrepareSpriteSheet("Pavilion01/ApplePie/APDough_4");
			AddPrepareSpriteSheet("Pavilion01/ApplePie/applePieTools_1");
			AddPrepareSpriteSheet("Pavilion01/ApplePie/applePieTools_2");
			AddPrepareSpriteSheet("Pavilion01/Common/Parts01");
			AddPrepareRawImage("Pavilion01/Common/background");
			base.Prepare();
			onPrepareDelegateList.Add(() => {
				Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.confirmBackToTitle<Container>);
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			// The model is cleared on every Perform, so each visit starts a fresh pie.
			Models.Pavilion01.ApplePie.instance.Clear();

			ResourceLoader.instance.PlayBGM("Pavilion01/Prepare/BGM_cook");
			// Guide voice plays once; the dough's fold guide waits for it to end.
			ResourceLoader.instance.PlayVoice("Pavilion01/Prepare/VO_guide_01", true);

			// The pause button is parented to this container right after creation.
			Instantiate<Common.ButtonPause>().parent = this;
			Instantiate<Background>();
			dough = Instantiate<Dough>();

			imgFinger = Instantiate<ImgFinger>();
			// The hint starts horizontal to match Dough, which counts only horizontal drag.
			imgFinger.MoveRightToLeft();
		}

		public void PrepareExpand()
		{
			// The hint switches to vertical for the rolling-stick step.
			imgFinger.MoveUpAndDown();
			stick = Instantiate<Stick>();
		}

		public void DoExpand(Vector2 scale)
		{
			// The scale is taken as given with no limits; PrepareCutting resets it to one.
			dough.scale = scale;
		}

		public void PrepareCutting()
		{
			// stick must have been created by PrepareExpand; otherwise stick is null and this line
			// throws.
			Destroy(stick.gameObject);
			dough.imageName = "dough_05";
			dough.scale = Vector2.one;
			Instantiate<Mold>();
			imgFinger.MoveUpToDown();
		}

		public void DoCut()
		{
			dough.imageName = "dough_06";
			dough.spriteSheetName = "Pavilion01/ApplePie/APDough_3";
			Instantiate<DoughCut>();
		}

		public void PrepareForming()
		{
			dough.imageName = "dough_08";
			dough.spriteSheetName = "Pavilion01/ApplePie/APDough_4";
			Instantiate<Griddle>();
			// Starts the rim chain at 1; each DoughRim requests index + 1 when finished.
			CreateRim(1);
			ResourceLoader.instance.PlayVoice("Pavilion01/applepie/VO_guide_put_surround_dough", true, loopCount: -1);
		}

		public void CreateRim(int index)
		{
			// Rims 1, 2 and 3 are created one after another; the call from rim 3 passes 4 and
			// moves on to the cooking sheet.
			if (index < 4) {
				Instantiate<DoughRim>().index = index;
			} else {
				PrepareCookingSheet();
			}
		}

		private void PrepareCookingSheet()
		{
			Instantiate<CookingSheet>();
		}

		public void PrepareStone()
		{
			Instantiate<Stone>();
		}

		public void End()
		{
			// Switches from this container to the oven container.
			Root.instance.ToggleContainer<Assemblies.Pavilion01.Oven.Container, Assemblies.Pavilion01.ApplePie01.Container>();
		}
		#endregion
	}
}
