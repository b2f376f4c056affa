/*
 * Runs the step-by-step cake-building scene: it preloads audio and sprites, builds the plate and
 * sponges, then walks the model's stepList one entry at a time. The current step is always
 * stepList[0]. NextStep drops that entry and acts on the new head. Automatic steps run a timed
 * sequence that calls NextStep again. Interactive steps show a finger guide and wait for the
 * pointer handlers to measure a drag and call NextStep. isTouchEnabled, isTouchDown,
 * _touchStartPos, _moveAmount and upCakeCount are shared between NextStep and the pointer
 * handlers. For the Special cake type, a cream is first picked by dragging deco items, and
 * DidTapCallbackButtonNext ends that phase.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZennoVik;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Threading;
using Models.Pavilion01;
using Models.Pavilion01.Enumerates;
using static Models.Pavilion01.Processing;
using Assemblies.Pavilion01.Common;
using Assemblies.Pavilion01.Decoration;
using Color = UnityEngine.Color;

namespace Assemblies.Pavilion01.Processing
{
	/// <summary>
	/// The static instance is set in Awake, and DidFingerDown uses it to read the scene size for
	/// the pause-corner check.
	/// </summary>
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		/// <summary>
		/// These values are sorting orders. After Topping (3), the values jump: CreamRound is 50,
		/// then Clay 51, ButtonNext 52, Finger 53, Knife 54, Star 55, DecoBase 56 and DecoItem 57.
		/// DecoDummy is 100 and BlackBack is 200, so the black overlay has the highest order in
		/// this enum.
		/// </summary>
		private enum OrderEnum
		{
			Background = 0,
			Plate,
			SpongeBase,
			Topping,
			CreamRound = 50,
			Clay,
			ButtonNext,
			Finger,
			Knife,
			Star,
			DecoBase,
			DecoItem,
			DecoDummy = 100,
			BlackBack = 200
		}

		private int apStepCount;
		private static Container _instance = null;
		/// <summary>
		/// Holds whichever Container ran Awake last; it stays null until then.
		/// </summary>
		public static Container instance {
			get {
				return _instance;
			}
		}

		/// <summary>
		/// Added to y coordinates taken from step data, so that step positions are relative to the
		/// plate. For example, a FreeMove with from.y = 0 starts the sponge at y = -100.
		/// </summary>
		private const float PLATE_OFFSET_Y = -100;
		/// <summary>
		/// Target x that the deco tray slides to after it appears for the Special cake type.
		/// </summary>
		private const int DECOBASE_OFFSET_X = 150;
		/// <summary>
		/// Threshold for the drag distance summed over many move events during a spread step. For
		/// example, ten moves of 120 units give 1200, which passes 1000 and advances the step.
		/// </summary>
		private const float CAKE_SPREAD_AMOUNT = 1000.0f;

		public Background background;
		public Finger finger;
		public Knife knife;
		public Plate plate;
		public CreamClay creamClay;
		public CreamRound creamRound;
		/// <summary>
		/// The topping currently waiting to be dragged down. Cream, Fruit, Jam and
		/// ToppingWithChangeImage steps create it, and the handler destroys it 0.25 s after a
		/// successful drag.
		/// </summary>
		private Topping topping;
		/// <summary>
		/// Gates all three pointer handlers. ShowFingerGuide turns it on. Each completed cut,
		/// topping, rotate or lift gesture turns it off, so further move events in the same drag
		/// cannot call NextStep a second time.
		/// </summary>
		private bool   isTouchEnabled       = false;
		private bool   isTouchDown          = false;
		/// <summary>
		/// For cut, topping, rotate and lift steps this is fixed at pointer down. Spread steps
		/// overwrite it on every counted move, so each move adds only the distance since the
		/// previous one.
		/// </summary>
		private Vector2 _touchStartPos      = Vector2.zero;
		/// <summary>
		/// Running spread distance. Each spread stage resets it to 0 when NextStep enters that
		/// stage.
		/// </summary>
		private float _moveAmount;
		private DecoBase decoBase;
		private ButtonNext buttonNext;
		/// <summary>
		/// The last cream chosen by dragging. DidFingerMoveDragDummy compares against it, so
		/// dragging the same item again does nothing.
		/// </summary>
		private DecoData selectedDecoData;
		/// <summary>
		/// Used as a sponge index or offset by the lift and drop steps. UpperCakeUp counts from the
		/// top of spongeList and increments it. The DropUpperCake variants decrement it. The
		/// topping sorting-order formula in DidFingerMove also reads it.
		/// </summary>
		private int upCakeCount = 0;
		private BlackBack blackBack;
		private ButtonPause buttonPause;
		/// <summary>
		/// Keeps sponge 1's position while DropToppingWithChangeImage borrows that sponge, and
		/// restores it at the end of that sequence.
		/// </summary>
		private Vector2 savedSpongePosition;
		/// <summary>
		/// Holds one Sponge for each non-null entry of spongeDataList, in order. When the data list
		/// contains nulls, indices here no longer match indices in the data list.
		/// </summary>
		public List<Sponge> spongeList = new List<Sponge>();
		/// <summary>
		/// Toppings already placed on the cake. They stay until a ClearAllTopping step destroys
		/// them.
		/// </summary>
		private List<ToppingAdded> toppingAddedList = new List<ToppingAdded>();


		public override void Awake()
		{
			_instance = this;
		}

		/// <summary>
		/// Each audio, sprite-sheet and raw-image item is registered before base.Prepare is called.
		/// The delegate is added after base.Prepare. It initializes the processing model, starts
		/// the cooking BGM and hooks the drag, down and up handlers.
		/// </summary>
		public override void Prepare()
		{
			this.AddPrepareAudioItem("Pavilion01/Prepare/BGM_cook");
			// Preloads the intro voice that Perform plays for the same cake type. Cake16 has no
			// case, so it gets no intro voice here or in Perform. Special preloads
			// VO_choice_cream, which DidFingerMoveDragDummy plays.
			switch (Models.Pavilion01.Cake.instance.cakeType)
			{
				case CakeType.Cake08: this.AddPrepareAudioItem("Pavilion01/Processing/VO_start_cake08");break;
				case CakeType.Cake09: this.AddPrepareAudioItem("Pavilion01/Processing/VO_start_cake09");break;
				case CakeType.Cake10: this.AddPrepareAudioItem("Pavilion01/Processing/VO_start_cake10");break;
				case CakeType.Cake11:
				case CakeType.Cake11_2:
				case CakeType.Cake12:
				case CakeType.Cake13:
				case CakeType.Cake14:
				case CakeType.Cake17:
				case CakeType.Cake18:
				case CakeType.Cake19:
				case CakeType.Cake20:
				case CakeType.Cake21:
				case CakeType.Cake22:
				case CakeType.Cake23:
				case CakeType.Cake24:
				case CakeType.Cake25: this.AddPrepareAudioItem("Pavilion01/Processing/VO_start_cake11or12");break;
				case CakeType.Special: this.AddPrepareAudioItem("Pavilion01/Processing/VO_choice_cream");break;
			}


			// Preloads the voice for each step in the list. Steps whose voiceName may be null are
			// guarded (Cake11's ToppingWithChangeImage steps have none). PlayVoice always builds a
			// path, so those steps are expected to carry a voice.
			foreach (Step step in Models.Pavilion01.Processing.instance.stepList)
			{
				// Step types without a case here, such as FreeMove, UpperCakeUp and the drop
				// steps, preload no voice. Sound effects built from seName are never preloaded in
				// this method.
				switch (step.step)
				{
					case StepTypeEnum.CutCircle:
					case StepTypeEnum.CutStraight:
						if (step.voiceName != null) this.AddPrepareAudioItem("Pavilion01/Processing/VO_" + step.voiceName);
						break;
					case StepTypeEnum.CutStraightFreePosition:
						if (step.voiceName != null) this.AddPrepareAudioItem("Pavilion01/Processing/VO_" + step.voiceName);
						break;
					case StepTypeEnum.Cream:
					case StepTypeEnum.Fruit:
					case StepTypeEnum.Jam:
					case StepTypeEnum.ToppingWithChangeImage:
						if (step.voiceName != null) this.AddPrepareAudioItem("Pavilion01/Processing/VO_" + step.voiceName);
						break;
					case StepTypeEnum.SelectCream:
						this.AddPrepareAudioItem("Pavilion01/Processing/VO_select_cream"); break;
					case StepTypeEnum.SpreadUpperLeft:
						// The number is substituted into the {0} placeholder of the path by
						// Sprintf. NextStep builds the same path for the same step type.
						this.AddPrepareAudioItem("Pavilion01/Processing/VO_start_spread_round_{0}".Sprintf(Models.Pavilion01.Cake.instance.isAllergy ? 2 : 2));
						break;
					case StepTypeEnum.Rotate:
					case StepTypeEnum.DoUpperCakeUp:
						if (step.voiceName != null) this.AddPrepareAudioItem("Pavilion01/Processing/VO_" + step.voiceName);
						break;
					case StepTypeEnum.ChangeSpongeImage:
						if (step.voiceName != null) this.AddPrepareAudioItem("Pavilion01/Processing/VO_" + step.voiceName);
						break;
					case StepTypeEnum.ChangeSpongeImageWithFadeout:
						if (step.voiceName != null) this.AddPrepareAudioItem("Pavilion01/Processing/VO_" + step.voiceName);
						break;
					case StepTypeEnum.PlayVoice:
						this.AddPrepareAudioItem("Pavilion01/Processing/VO_" + step.voiceName);
						break;
					case StepTypeEnum.CreamCompleted:
					case StepTypeEnum.AllCompleted:
						if (step.voiceName != null) this.AddPrepareAudioItem("Pavilion01/Processing/VO_" + step.voiceName);
						break;
				}
			}
			// Atlases listed by the model are loaded in order, before the shared background image.
			foreach (string path in Models.Pavilion01.Processing.instance.startUpAtlas)
			{
				this.AddPrepareSpriteSheet(path);
			}
			this.AddPrepareRawImage("Pavilion01/Common/background");
			base.Prepare();

			this.onPrepareDelegateList.Add(() => {
				Models.Pavilion01.Processing.instance.Initialize();
				ResourceLoader.instance.PlayBGM("Pavilion01/Prepare/BGM_cook", false, 0.0f, 0.5f);
				this.AddEventHandler(EventTriggerType.Drag, this.DidFingerMove);
				this.AddEventHandler(EventTriggerType.PointerDown, this.DidFingerDown);
				this.AddEventHandler(EventTriggerType.PointerUp, this.DidFingerUp);
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			// The base Perform must finish before any scene object is created, because the Init
			// sequence below instantiates the scene objects.
			yield return this.StartCoroutine(base.Perform());
			sequence.InitOrLoad("Init", false).Add(() => {
				// Escape is bound to the root's back-to-title confirmation for as long as this
				// container is registered.
				Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.confirmBackToTitle<Container>);
				buttonPause = Instantiate<ButtonPause>();
				buttonPause.parent = this;
				this.background = this.Instantiate<Background>();
				this.plate      = this.Instantiate<Plate>();

				// i counts every entry, including nulls, so a null leaves an empty slot in the
				// stacking. Example: with spongePositionAdjust 0 and i = 2, y = 0 - 250 + 160 -
				// 100 = -190 and the sorting order is 2 + 4 = 6.
				int i = 0;
				foreach (SpongeData spongeData in Models.Pavilion01.Processing.instance.spongeDataList)
				{
					if (spongeData != null)
					{
						Sponge sponge = this.Instantiate<Sponge>();
						sponge.Setup(spongeData.imageName, spongeData.spriteSheetName, 0.0f, Models.Pavilion01.Processing.instance.spongePositionAdjust + -250 + (i * 80) + PLATE_OFFSET_Y, (int)OrderEnum.SpongeBase + (i * 2));
						// Alpha is taken from the data, so a sponge can start invisible and be
						// revealed later by a step.
						sponge.alpha = spongeData.alpha;
						this.spongeList.Add(sponge);
					}
					++i;
				}
				this.finger            = this.Instantiate<Finger>();

				performed = true;

				// The per-type adjustments below index spongeList directly, so each type needs
				// enough sponges. Cake10 needs at least 2, Cake11 and Cake18 need 3, Cake16 and
				// Cake22 need 4 and 3, and Cake21 needs 7.
				switch (Models.Pavilion01.Cake.instance.cakeType)
				{
					case CakeType.Special:
						decoBase = Instantiate<DecoBase>();
						// Each cream option becomes a Deco on the tray. The Deco is stored back
						// into its data and the data is added to decoItemList, so
						// DidTapCallbackButtonNext can later turn off every item's collision.
						foreach (var decoData in Models.Pavilion01.Processing.instance.cakeTypeSpecial.decoCreamArray)
						{
							var deco = decoBase.Instantiate<Deco>();
							deco.tagId = decoData.Index;
							deco.Setup(decoData.SpriteName, decoData.spriteSheetName, decoData.Position.x, decoData.Position.y, (int)OrderEnum.DecoItem);
							deco.SetScaleRate(0.75f, 0.75f);
							decoData.deco = deco;

							Models.Pavilion01.Processing.instance.cakeTypeSpecial.decoItemList.Add(decoData);
						}

						// The tray waits 1 s and then bounces in to x = 150.
						decoBase.sequence.InitOrLoad("OnShow", false).Wait(1.0f).Add(() => {
							decoBase.MoveToX((float)DECOBASE_OFFSET_X, 0.5f, EaseType.easeOutBounce, LoopType.none);
						}).Run();

						// The Next button starts fully transparent. The first cream selection in
						// DidFingerMoveDragDummy makes it visible and clickable.
						this.buttonNext = this.Instantiate<ButtonNext>();
						this.buttonNext.alpha = 0.0f;
						break;
					case CakeType.Cake08:
						ResourceLoader.instance.PlayVoice("Pavilion01/Processing/VO_start_cake08",
							loop:true, volume:0.0f, sameFileBehaviour:-1f);
						break;
					case CakeType.Cake09:
						ResourceLoader.instance.PlayVoice("Pavilion01/Processing/VO_start_cake09",
							loop:true, volume:0.0f, sameFileBehaviour:-1f);
						break;
					case CakeType.Cake10:
						ResourceLoader.instance.PlayVoice("Pavilion01/Processing/VO_start_cake10",
							loop:true, volume:0.0f, sameFileBehaviour:-1f);
						// Cake10 raises the second sponge 50 units above its computed stacking
						// position.
						spongeList[1].position += new Vector2(0.0f, 50.0f);
						break;

					case CakeType.Cake11:
					case CakeType.Cake11_2:
						ResourceLoader.instance.PlayVoice("Pavilion01/Processing/VO_start_cake11or12",
							loop:true, volume:0.0f, sameFileBehaviour:-1f);
						// Cake11 and Cake11_2 pull sponges 1 and 2 down by 20 and 50 units. Cake18
						// below applies the same offsets.
						spongeList[1].position += new Vector2(0.0f, -20.0f);
						spongeList[2].position += new Vector2(0.0f, -50.0f);
						break;
					case CakeType.Cake18:
						ResourceLoader.instance.PlayVoice("Pavilion01/Processing/VO_start_cake11or12",
							loop:true, volume:0.0f, sameFileBehaviour:-1f);
						spongeList[1].position += new Vector2(0.0f, -20.0f);
						spongeList[2].position += new Vector2(0.0f, -50.0f);
						break;
					case CakeType.Cake12:
					case CakeType.Cake13:
					case CakeType.Cake14:
					case CakeType.Cake17:
					case CakeType.Cake19:
					case CakeType.Cake20:
					case CakeType.Cake23:
					case CakeType.Cake24:
					case CakeType.Cake25:
						ResourceLoader.instance.PlayVoice("Pavilion01/Processing/VO_start_cake11or12",
							loop:true, volume:0.0f, sameFileBehaviour:-1f);
						break;
					case CakeType.Cake16:
						// Cake16 needs a BlackBack because the BlackOutOn and BlackOutOff steps
						// use blackBack. Sponges 0 to 2 are stacked at sponge 3's position, with
						// sponge 1 placed 50 units lower.
						blackBack = Instantiate<BlackBack>();

						spongeList[0].position = spongeList[3].position;
						spongeList[1].position = spongeList[3].position + new Vector2(0, -50);
						spongeList[2].position = spongeList[3].position;
						break;
					case CakeType.Cake21:
						// Cake21 enlarges the plate and every sponge by 1.25. Later steps repeat
						// this factor on the cream, changed images and toppings so that they
						// match.
						plate.scale *= 1.25f;
						foreach (var sponge in spongeList)
						{
							sponge.scale *= 1.25f;
						}

						// ベース位置 全ていじる
						// スポンジ最下層
						spongeList[0].position = new Vector2(0, 20);
						// These are absolute positions, replacing the computed stacking y, and not
						// offsets.
						spongeList[1].position = new Vector2(0, -110);
						// クリームスポンジ
						spongeList[2].position = new Vector2(0, -100);
						spongeList[3].position = new Vector2(0, -100);
						// 3段スポンジ(２回目以降)
						spongeList[5].position += new Vector2(0, -380);
						spongeList[6].position += new Vector2(0, -380);

						ResourceLoader.instance.PlayVoice("Pavilion01/Processing/VO_start_cake11or12",
							loop:true, volume:0.0f, sameFileBehaviour:-1f);
						blackBack = Instantiate<BlackBack>();
						break;
					case CakeType.Cake22:
						// ベース位置 全ていじる
						spongeList[0].position += new Vector2(0, 55);
						// スポンジ最下層
						spongeList[1].position += new Vector2(0, 20);
						// 3段スポンジ(２回目以降)
						spongeList[2].position -= new Vector2(0, 20);


						// 上に見えるスポンジ調整
						spongeList[0].sortingOrder += 1;
						// The three lowest sponges move one sorting step up. Each sponge's base
						// order is 2 + 2i, so this does not reach the next sponge's order.
						spongeList[1].sortingOrder += 1;
						spongeList[2].sortingOrder += 1;

						ResourceLoader.instance.PlayVoice("Pavilion01/Processing/VO_start_cake11or12",
							loop:true, volume:0.0f, sameFileBehaviour:-1f);
						blackBack = Instantiate<BlackBack>();
						break;
				}
			}).Wait(2.0f).Add(() => {
				// NextStep removes stepList[0] before reading the new head. The entry at index 0
				// when the scene starts is therefore never acted on.
				this.NextStep();
			}).Run();
		}

		// 次のステップに進む
		private void NextStep()
		{
			// Removes any guide left from the previous step. Interactive cases create a new one
			// through ShowFingerGuide.
			this.HideFingerGuide();
			Models.Pavilion01.Processing.instance.stepList.RemoveAt(0);
			Step nowStep = Models.Pavilion01.Processing.instance.stepList[0];
			switch (nowStep.step)
			{
				case StepTypeEnum.CutCircle:
				case StepTypeEnum.CutStraight:
					// Cut steps only set up the voice and guide. DidFingerMove advances once the
					// drag is long enough.
					if (nowStep.voiceName != null) ResourceLoader.instance.PlayVoice("Pavilion01/Processing/VO_" + nowStep.voiceName, loop:true, volume:0.0f, sameFileBehaviour:-1f);
					ShowFingerGuide();
					break;
				case StepTypeEnum.CutStraightFreePosition:
					if (nowStep.voiceName != null) ResourceLoader.instance.PlayVoice("Pavilion01/Processing/VO_" + nowStep.voiceName, loop:true, volume:0.0f, sameFileBehaviour:-1f);
					ShowFingerGuide(((CutStep)nowStep).from, ((CutStep)nowStep).to);
					break;
				case StepTypeEnum.FreeMove:
					// Each sponge index has its own FreeMove sequence. If one already exists, a
					// running instance is stopped and the sequence is removed, so a second move of
					// the same sponge starts from a fresh sequence.
					if (spongeList[((FreeMoveStep)nowStep).spongeIndex].sequence.Exists("FreeMove" + ((FreeMoveStep)nowStep).spongeIndex))
					{
						if (spongeList[((FreeMoveStep)nowStep).spongeIndex].sequence.Load("FreeMove" + ((FreeMoveStep)nowStep).spongeIndex).running)
						{
							spongeList[((FreeMoveStep)nowStep).spongeIndex].sequence.Load("FreeMove" + ((FreeMoveStep)nowStep).spongeIndex).StopImmediately();
						}
						spongeList[((FreeMoveStep)nowStep).spongeIndex].sequence.Remove("FreeMove" + ((FreeMoveStep)nowStep).spongeIndex);
					}
					spongeList[((FreeMoveStep)nowStep).spongeIndex].sequence.InitOrLoad("FreeMove" + ((FreeMoveStep)nowStep).spongeIndex).Add(() => {
						// The sponge jumps to from (plate-adjusted), then eases to to over 2 s.
						// The 2.05 s wait lets that move finish before the next step starts.
						spongeList[((FreeMoveStep)nowStep).spongeIndex].position = new Vector2(((FreeMoveStep)nowStep).from.x, ((FreeMoveStep)nowStep).from.y + PLATE_OFFSET_Y);
						if (nowStep.seName != null) ResourceLoader.instance.PlaySE("Pavilion01/Processing/SE_" + nowStep.seName, loop:true, volume:0.0f, sameFileBehaviour:-1f);
						spongeList[((FreeMoveStep)nowStep).spongeIndex].MoveTo(((FreeMoveStep)nowStep).to.x, ((FreeMoveStep)nowStep).to.y + PLATE_OFFSET_Y, 2.0f, EaseType.easeOutSine, LoopType.none);
					}).Wait(2.05f).Add(() => {
						this.NextStep();
					}).Run();
					break;
				case StepTypeEnum.UpperCakeUp:
					// Lifts from the top of the stack. With 4 sponges and upCakeCount 0, index 3
					// rises to y = 2500. The counter then becomes 1, so the next lift takes index
					// 2.
					spongeList[spongeList.Count - upCakeCount - 1].sequence.InitOrLoad("UpperCakeUp").Wait(1.0f).Add(() => {
						if (nowStep.seName != null) ResourceLoader.instance.PlaySE("Pavilion01/Processing/SE_" + nowStep.seName, loop:true, volume:0.0f, sameFileBehaviour:-1f);
						spongeList[spongeList.Count - upCakeCount - 1].MoveTo(
							0.0f, 2500,
							2.0f, EaseType.easeOutSine, LoopType.none);
					}).Wait(2.05f).Add(() => {
						this.upCakeCount++;
						this.NextStep();
					}).Run();
					break;
				case StepTypeEnum.Cream:
				case StepTypeEnum.Fruit:
				case StepTypeEnum.Jam:
				case StepTypeEnum.ToppingWithChangeImage:
					this.sequence.InitOrLoad("CreamFruit").Add(() => {
						if (nowStep.voiceName != null) ResourceLoader.instance.PlayVoice("Pavilion01/Processing/VO_" + nowStep.voiceName, loop:true, volume:0.0f, sameFileBehaviour:-1f);
						topping = this.Instantiate<Topping>();
						// The topping waits at y = 378 above the cake. The Cream, Fruit, Jam and
						// ToppingWithChangeImage handlers in DidFingerMove complete it with a
						// downward drag.
						topping.Setup(nowStep.beforeImageName, nowStep.beforeImageAtlas, 0.0f, 378, (int)OrderEnum.Topping);
						if (Models.Pavilion01.Cake.instance.cakeType == CakeType.Cake16)
							topping.sortingOrder += 50;
					}).Add(() => {
						ShowFingerGuide();
					}).Run();
					break;
				case StepTypeEnum.DropToppingWithChangeImage:
					// Sponge 1 is used as a temporary copy of sponge 0, so its position is saved
					// first and restored in the last-but-one stage.
					this.savedSpongePosition = spongeList[1].position;
					this.sequence.InitOrLoad("DropToppingWithChangeImage").Add(() => {
						// Lowering sponge 1 by 2 keeps the copy below its usual layer while it
						// shows sponge 0's old image.
						spongeList[1].sortingOrder -= 2;
						spongeList[1].position = spongeList[0].position;
						spongeList[1].alpha = 0.0f;
						spongeList[1].LoadImage(spongeList[0].imageName, spongeList[0].spriteSheetName);

					}).Wait(0.5f).Add(() => {
						topping = this.Instantiate<Topping>();
						// The topping starts at y = 1800 and falls for 1.2 s. Meanwhile sponge 0
						// is hidden and switches to the after image, while sponge 1 shows the old
						// one.
						topping.Setup(nowStep.beforeImageName, nowStep.beforeImageAtlas, 0.0f, 1800, (int)OrderEnum.Topping);
						topping.MoveTo(
							0.0f, -30 + Models.Pavilion01.Processing.instance.dropSpongeOffsetY + PLATE_OFFSET_Y,
							1.2f, EaseType.easeOutSine, LoopType.none);
						spongeList[0].alpha = 0.0f;
						spongeList[1].alpha = 1.0f;
						spongeList[0].LoadImage(nowStep.afterImageName, nowStep.afterImageAtlas);
					}).Wait(1.0f).Add(() => {
						// After the fall, the visibility swaps back: sponge 0 shows the new image,
						// and the topping and the copy are hidden.
						topping.alpha = 0.0f;
						spongeList[1].alpha = 0.0f;
						spongeList[0].alpha = 1.0f;
						spongeList[1].sortingOrder += 2;
						spongeList[1].position = this.savedSpongePosition;
					}).Wait(0.5f).Add(() => {
						UnityEngine.Object.Destroy(topping.gameObject);
						this.NextStep();
					}).Run();
					break;
				case StepTypeEnum.DropUpperCake:
					// The sequence lives on spongeList[upCakeCount], but the sponge that moves
					// depends on the type. Cake21 and Cake22 move index Count - upCakeCount, and
					// the other types move index upCakeCount.
					spongeList[upCakeCount].sequence.InitOrLoad("DropUpperCake").Wait(1.0f).Add(() => {
						if (Models.Pavilion01.Cake.instance.cakeType == CakeType.Cake21) {
							spongeList[spongeList.Count - upCakeCount].MoveTo(
								0.0f, -80 + Models.Pavilion01.Processing.instance.dropSpongeOffsetY + PLATE_OFFSET_Y,
								1.5f, EaseType.easeOutSine, LoopType.none);
						} else if (Models.Pavilion01.Cake.instance.cakeType == CakeType.Cake22) {
							// スポンジが２つになれば１段目の落下位置調整
							if (spongeList.Count - upCakeCount == 1) {
								// Cake22 example: 3 sponges and upCakeCount 2 give index 1, so
								// this branch applies, with target y = -80 - 100 - 10 = -190 plus
								// dropSpongeOffsetY. Any other index lands 90 units higher.
								spongeList[spongeList.Count - upCakeCount].MoveTo(
									0.0f, -80 + Models.Pavilion01.Processing.instance.dropSpongeOffsetY + PLATE_OFFSET_Y - 10,
									1.5f, EaseType.easeOutSine, LoopType.none);
							} else {
								spongeList[spongeList.Count - upCakeCount].MoveTo(
									0.0f, -80 + Models.Pavilion01.Processing.instance.dropSpongeOffsetY + PLATE_OFFSET_Y + 80,
									1.5f, EaseType.easeOutSine, LoopType.none);
							}
						} else {
							spongeList[upCakeCount].MoveTo(
								0.0f, -30 + Models.Pavilion01.Processing.instance.dropSpongeOffsetY + PLATE_OFFSET_Y,
								1.5f, EaseType.easeOutSine, LoopType.none);
						}
					}).Wait(1.55f).Add(() => {
						if (nowStep.seName != null) ResourceLoader.instance.PlaySE("Pavilion01/Processing/SE_" + nowStep.seName, loop:true, volume:0.0f, sameFileBehaviour:-1f);
						// Decrementing after each drop undoes one UpperCakeUp, so drops settle
						// back down the stack.
						this.upCakeCount--;
						this.NextStep();
					}).Run();
					break;
				case StepTypeEnum.DropUpperCakeWithChangeImage:
					// The sponge takes the after image 1 s in, then falls. Cake13 and Cake14 land
					// 50 units lower (-80 instead of -30).
					spongeList[upCakeCount].sequence.InitOrLoad("DropUpperCakeWithChangeImage").Wait(1.0f).Add(() => {
						spongeList[upCakeCount].LoadImage(nowStep.afterImageName, nowStep.afterImageAtlas);
					}).Add(() => {
						switch (Models.Pavilion01.Cake.instance.cakeType)
						{
						case CakeType.Cake13:
						case CakeType.Cake14:
							spongeList[upCakeCount].MoveTo(
								0.0f, -80 + Models.Pavilion01.Processing.instance.dropSpongeOffsetY + PLATE_OFFSET_Y,
								1.5f, EaseType.easeOutSine, LoopType.none);
							break;
						default:
							spongeList[upCakeCount].MoveTo(
								0.0f, -30 + Models.Pavilion01.Processing.instance.dropSpongeOffsetY + PLATE_OFFSET_Y,
								1.5f, EaseType.easeOutSine, LoopType.none);
							break;
						}
					}).Wait(1.55f).Add(() => {
						if (nowStep.seName != null) ResourceLoader.instance.PlaySE("Pavilion01/Processing/SE_" + nowStep.seName, loop:true, volume:0.0f, sameFileBehaviour:-1f);
						this.upCakeCount--;
						this.NextStep();
					}).Run();
					break;
				case StepTypeEnum.SelectCream:
					// No guide or sequence is started here. The step ends only when
					// DidTapCallbackButtonNext calls NextStep.
					ResourceLoader.instance.PlayVoice("Pavilion01/Processing/VO_select_cream",
													  loop:true, volume:0.0f, sameFileBehaviour:-1f);
					break;
				case StepTypeEnum.SpreadUpperLeft:
					// Touch stays off while the intro voice plays. seq re-enables it and shows the
					// guide when it runs.
					this.isTouchEnabled = false;
					var seq = sequence.InitOrLoad("SpreadUpperLeft")
						.Add(() => {
							// The knife made here is reused by every later spread stage and by
							// EndSpreadCream, so a SpreadUpperLeft step must come before them.
							knife = this.Instantiate<Knife>();
							if (nowStep.beforeImageName != null) {
								creamClay = this.Instantiate<CreamClay>();
								creamClay.Setup(nowStep.beforeImageName, nowStep.beforeImageAtlas, 0.0f, 0.0f, (int)OrderEnum.Clay);
								if (Models.Pavilion01.Cake.instance.cakeType == CakeType.Special)
								{
									// For the Special cake type, the clay is offset by (50, 150)
									// and tinted with the chosen cream color.
									creamClay.position += new Vector2(50, 150);
									creamClay.color     = ColorParser.RGB(Models.Pavilion01.Cake.instance.CreamColorHexCode());
								}
							}
							this._moveAmount = 0.0f;
							isTouchEnabled = true;
							ShowFingerGuide();
						});
					if (Models.Pavilion01.Cake.instance.cakeType != CakeType.Special)
					{
						// For other cake types, seq runs only after a 0.5 s pause and the spread
						// voice.
						sequence.InitOrLoad("BeforeSpreadUpperLeft")
						.Wait(0.5f)
						.PlayVoice("Pavilion01/Processing/VO_start_spread_round_{0}".Sprintf(Models.Pavilion01.Cake.instance.isAllergy ? 2 : 2))
						.Add(() => {
							seq.Run();
						})
						.Run();
					}
					else
					{
						seq.Run();
					}

					break;
				case StepTypeEnum.SpreadUpperRight:
					sequence.InitOrLoad("SpreadUpperRight")
						.Add(() => {
							creamRound = this.Instantiate<CreamRound>();
							// The round cream sits at y = -175 with order 50, which equals
							// OrderEnum.CreamRound. No new guide is shown here; DidFingerUp shows
							// one on the next release.
							creamRound.Setup(nowStep.afterImageName, nowStep.afterImageAtlas, 0.0f, -175, 50);
							if (Models.Pavilion01.Cake.instance.cakeType == CakeType.Special)
							{
								creamRound.color     = ColorParser.RGB(Models.Pavilion01.Cake.instance.CreamColorHexCode());
							}
							this._moveAmount = 0.0f;
						})
						.Run();
					break;
				case StepTypeEnum.SpreadSideLeft:
					sequence.InitOrLoad("SpreadSideLeft")
						.Add(() => {
							// The knife is turned -60 degrees for the side strokes, and the clay
							// that was on top fades.
							knife.SetRotate(-60);
							if (creamClay != null) creamClay.FadeOut(0.1f, EaseType.linear, LoopType.none);
							creamRound.LoadImage(nowStep.afterImageName, nowStep.afterImageAtlas);
							if (Models.Pavilion01.Cake.instance.cakeType == CakeType.Special)
							{
								creamRound.color     = ColorParser.RGB(Models.Pavilion01.Cake.instance.CreamColorHexCode());
							}
							_moveAmount = 0.0f;
						})
						.Run();
					break;
				case StepTypeEnum.SpreadSideRight:
					sequence.InitOrLoad("SpreadSideRight")
						.Add(() => {
							creamRound.LoadImage(nowStep.afterImageName, nowStep.afterImageAtlas);
							if (Models.Pavilion01.Cake.instance.cakeType == CakeType.Special)
							{
								creamRound.color     = ColorParser.RGB(Models.Pavilion01.Cake.instance.CreamColorHexCode());
							}
							_moveAmount = 0.0f;
						})
						.Run();
					break;
				case StepTypeEnum.EndSpreadCream:
					sequence.InitOrLoad("EndSpreadCream")
						.Add(() => {
							// This stage ends spreading: it hides the clay and knife, stops the
							// spreading sound and loads the finished cream image. Other cake types
							// fade every sponge out, while Cake21 instead scales the cream by
							// 1.25.
							if (creamClay != null) creamClay.FadeOut(0.1f, EaseType.linear, LoopType.none);
							knife.alpha = 0.0f;
							HideFingerGuide();
							if (ResourceLoader.instance.IsPlayingSE())
							{
								ResourceLoader.instance.StopSE();
							}
							creamRound.LoadImage(nowStep.afterImageName, nowStep.afterImageAtlas);
							if (Models.Pavilion01.Cake.instance.cakeType == CakeType.Special)
							{
								creamRound.color     = ColorParser.RGB(Models.Pavilion01.Cake.instance.CreamColorHexCode());
							}
							if (Models.Pavilion01.Cake.instance.cakeType != CakeType.Cake21) {
								foreach (var sponge in spongeList)
								{
									sponge.FadeOut(0.1f, EaseType.linear, LoopType.none);
								}
							} else {
								creamRound.scale = Vector3.one * 1.25f;
							}
						})
						.Wait(1.0f)
						.Add(() => {
							this.NextStep();
						})
						.Run();
					break;
				case StepTypeEnum.Rotate:
					// Rotate and DoUpperCakeUp wait for the matching gestures in DidFingerMove.
					// The plate is forced fully visible for them.
					if (nowStep.voiceName != null) ResourceLoader.instance.PlayVoice("Pavilion01/Processing/VO_" + nowStep.voiceName, loop:true, volume:0.0f, sameFileBehaviour:-1f);
					ShowFingerGuide();
					this.plate.alpha = 1.0f;
					break;
				case StepTypeEnum.DoUpperCakeUp:
					if (nowStep.voiceName != null) ResourceLoader.instance.PlayVoice("Pavilion01/Processing/VO_" + nowStep.voiceName, loop:true, volume:0.0f, sameFileBehaviour:-1f);
					ShowFingerGuide();
					this.plate.alpha = 1.0f;
					break;
				case StepTypeEnum.ChangeSpongeImage:
					// The sequence name includes the image name, so each distinct change step gets
					// its own sequence.
					sequence.InitOrLoad("ChangeSpongeImage" + nowStep.afterImageName).Add(() => {
						int fadeInIndex = ((ChangeStep)nowStep).fadeInIndex;
						int fadeOutIndex = ((ChangeStep)nowStep).fadeOutIndex;
						// When sponge 1 is hidden, the roles swap. Example: fadeIn 1 and fadeOut 0
						// with sponge 1 hidden means sponge 0 receives the new image and sponge 1
						// is hidden after 0.1 s.
						if (spongeList[1].alpha == 0.0f)
						{
							fadeInIndex = ((ChangeStep)nowStep).fadeOutIndex;
							fadeOutIndex = ((ChangeStep)nowStep).fadeInIndex;
						}
						spongeList[fadeInIndex].LoadImage(nowStep.afterImageName, nowStep.afterImageAtlas);
						spongeList[fadeInIndex].position += nowStep.adjustPosition;
						spongeList[fadeInIndex].alpha = 1.0f;

						spongeList[fadeOutIndex].sequence.InitOrLoad("FadeOut_changeImg" + fadeInIndex).Wait(0.1f).Add(() => {
							// When both indices are the same, the sponge that just got the new
							// image is not hidden.
							if (fadeInIndex != fadeOutIndex)
							{
								spongeList[fadeOutIndex].alpha = 0.0f;
							}
						}).Run();

						if (Models.Pavilion01.Cake.instance.cakeType == CakeType.Cake21)
						{
							spongeList[fadeInIndex].scale = Vector3.one * 1.25f;
						}

						if (nowStep.voiceName != null) ResourceLoader.instance.PlayVoice("Pavilion01/Processing/VO_" + nowStep.voiceName,
							loop:true, volume:0.0f, sameFileBehaviour:-1f);
						// This advances without waiting, so the 0.1 s hide runs alongside the next
						// step.
						this.NextStep();
					}).Run();
					break;
				case StepTypeEnum.ChangeSpongeImageWithFadeout:
					sequence.InitOrLoad("ChangeSpongeImageWithFadeout").Add(() => {
						// 台の上にあるスポンジをすべて透明にする
						for (int i = 1; i < spongeList.Count; i++)
						{
							// Every sponge except index 0 fades over 0.5 s. After 0.55 s, sponge 0
							// is reloaded and shown.
							spongeList[i].FadeOut(0.5f, EaseType.linear, LoopType.none);
						}
					}).Wait(0.55f).Add(() => {
						spongeList[0].LoadImage(nowStep.afterImageName, nowStep.afterImageAtlas);
						spongeList[0].alpha = 1.0f;

						if (nowStep.voiceName != null) ResourceLoader.instance.PlayVoice("Pavilion01/Processing/VO_" + nowStep.voiceName,
							loop:true, volume:0.0f, sameFileBehaviour:-1f);
						this.NextStep();
					}).Wait(1.0f).Run();
					break;
				case StepTypeEnum.ShowUpperImage:
					sequence.InitOrLoad("ShowUpperImage").Add(() => {
						// 台の上にあるスポンジを表示状態で1段下に移動
						{
							// The sponge at upCakeCount snaps to sponge 0's height with the new
							// image, then eases to the usual drop height over 0.5 s. NextStep is
							// called at once, without waiting for the move.
							spongeList[upCakeCount].SetPos(0.0f, spongeList[0].position.y);
							spongeList[upCakeCount].LoadImage(nowStep.afterImageName, nowStep.afterImageAtlas);
							spongeList[upCakeCount].alpha = 1.0f;
							spongeList[upCakeCount].MoveTo(
								0.0f, -30.0f + Models.Pavilion01.Processing.instance.dropSpongeOffsetY + PLATE_OFFSET_Y,
								0.5f, EaseType.easeOutSine, LoopType.none);
						}

						this.NextStep();
					}).Run();
					break;
				case StepTypeEnum.RoundCreamFadeOut:
					// The following steps act at once and call NextStep directly, so several of
					// them in a row run in the same frame.
					creamRound.alpha = 0.0f;
					this.NextStep();
					break;
				case StepTypeEnum.ClearAllTopping:
					// Every placed topping is destroyed and the list is emptied, so later topping
					// placements start from an empty list.
					foreach (ToppingAdded toppingAdded in toppingAddedList)
					{
						GameObject.Destroy(toppingAdded.gameObject);
					}
					toppingAddedList.Clear();
					this.NextStep();
					break;
				case StepTypeEnum.SpongeFadeIn:
					// index refers to spongeList, which counts only non-null sponge data.
					spongeList[((ViewStep)nowStep).index].alpha = 1.0f;
					this.NextStep();
					break;
				case StepTypeEnum.SpongeFadeOut:
					spongeList[((ViewStep)nowStep).index].alpha = 0.0f;
					this.NextStep();
					break;
				case StepTypeEnum.BlackOutOn:
					// blackBack exists only for Cake16, Cake21 and Cake22, the types that create
					// it in Perform. The extra 0.005 s after the 0.25 s fade lets the alpha be set
					// exactly before advancing.
					blackBack.sequence.InitOrLoad("BlackOutOn").Wait(1.0f).Add(() => {
						blackBack.FadeIn(0.25f, EaseType.linear, LoopType.none);
					}).Wait(0.255f).Add(() => {
						blackBack.alpha = 1.0f;
						this.NextStep();
					}).Run();
					break;
				case StepTypeEnum.BlackOutOff:
					blackBack.sequence.InitOrLoad("BlackOutOff").Add(() => {
						blackBack.FadeOut(0.25f, EaseType.linear, LoopType.none);
					}).Wait(0.255f).Add(() => {
						blackBack.alpha = 0.0f;
						this.NextStep();
					}).Run();
					break;
				case StepTypeEnum.MoveSpongePosition:
					// This is an absolute position, without PLATE_OFFSET_Y.
					spongeList[((ViewStep)nowStep).index].position = ((ViewStep)nowStep).position;
					this.NextStep();
					break;
				case StepTypeEnum.ChangePlateImg:
					plate.ChangePlate(nowStep.afterImageName, nowStep.afterImageAtlas);
					this.NextStep();
					break;
				case StepTypeEnum.PlayVoice:
					sequence.InitOrLoad("PlayVoice")
						.Add(() => {
							// Advancing waits until the voice finishes playing.
							ResourceLoader.instance.PlayVoice("Pavilion01/Processing/VO_" + nowStep.voiceName, loop:true, volume:0.0f, sameFileBehaviour:-1f);
						})
						.WaitForFinishPlayVoice()
						.Add(() => {
							this.NextStep();
						})
						.Run();
					break;
				case StepTypeEnum.CreamCompleted:
				case StepTypeEnum.AllCompleted:
					sequence.InitOrLoad("Completed").Add(() => {
						// Sparkle particles appear with the sound. The voice follows 2 s later.
						// After 4 more seconds, AllCompleted switches to the Decoration container,
						// while CreamCompleted continues with the next step.
						ResourceLoader.instance.PlaySE("Pavilion01/Processing/SE_" + nowStep.seName, loop:true, volume:0.0f, sameFileBehaviour:-1f);
						// ここにキラキラパーティクルを生成
						this.Instantiate<ParticleTwinkleWhite>();
						this.Instantiate<ParticleTwinkleYellow>();
					}).Wait(2.0f).Add(() => {
						if (nowStep.voiceName != null) ResourceLoader.instance.PlayVoice("Pavilion01/Processing/VO_" + nowStep.voiceName, loop:true, volume:0.0f, sameFileBehaviour:-1f);
					}).Wait(4.0f).Add(() => {
						if (nowStep.step != StepTypeEnum.CreamCompleted)
							Root.instance.ToggleContainer<Decoration.Container, Container>();
						else if (nowStep.step == StepTypeEnum.CreamCompleted)
							this.NextStep();
					}).Run();
					break;
			}
		}

		// 指ガイド全般についてのメソッドから
		private void ShowFingerGuide()
		{
			// The zero vectors are used only by the CutStraightFreePosition case of the overload.
			ShowFingerGuide(Vector2.zero, Vector2.zero);
		}
		/// <summary>
		/// Enables touch, then replaces any existing finger. The animation is chosen from
		/// stepList[0], not from a parameter. For step types not listed, a finger is created with
		/// no position or animation set.
		/// </summary>
		private void ShowFingerGuide(Vector2 from, Vector2 to)
		{
			isTouchEnabled = true;
			HideFingerGuide();
			finger = this.Instantiate<Finger>();
			Step step = Models.Pavilion01.Processing.instance.stepList[0];
			switch (step.step)
			{
				case StepTypeEnum.CutCircle:
					finger.SetPos(-452, -432);
					finger.DoOneWayMoveAnimationForCircle(-452, -532, 498, -532, 1.5f);
					break;
				case StepTypeEnum.CutStraight:
					finger.SetPos(-452, -432);
					finger.DoOneWayMoveAnimation(-518, -432, 571, -432, 1.5f);
					break;
				case StepTypeEnum.CutStraightFreePosition:
					finger.SetPos(from.x, from.y + PLATE_OFFSET_Y);
					finger.DoOneWayMoveAnimation(from.x, from.y + PLATE_OFFSET_Y, to.x, to.y + PLATE_OFFSET_Y, 1.5f);
					break;
				case StepTypeEnum.DoUpperCakeUp:
					finger.SetPos(10, -108);
					finger.DoOneWayMoveAnimation(10, -108, 10, 326, 1.5f);
					break;
				case StepTypeEnum.Rotate:
					finger.SetPos(10, 100);
					finger.DoRepeatCircleMove(new Vector2(200, -150), 200, 200, 2.0f, true, Finger.RepeatCircleMoveStartPosition.Right);
					break;
				case StepTypeEnum.Cream:
				case StepTypeEnum.Fruit:
				case StepTypeEnum.Jam:
				case StepTypeEnum.ToppingWithChangeImage:
					finger.SetPos(10, 326);
					finger.DoOneWayMoveAnimation(10, 326, 10, -108, 1.5f);
					break;
				case StepTypeEnum.SpreadUpperLeft:
					finger.SetPos(-180, 246);
					finger.DoRoundMove(-180, 146, -358 + 100, -158 - 100, 1.5f);
					break;
				case StepTypeEnum.SpreadUpperRight:
					finger.SetPos(220, 246);
					finger.DoRoundMove(220,  146, 42 + 100, -158 - 100, 1.5f);
					break;
				case StepTypeEnum.SpreadSideLeft:
					finger.SetPos(-422, -402);
					finger.DoRoundMove(-422, -502, 6, -578 - 100, 1.5f);
					break;
				case StepTypeEnum.SpreadSideRight:
					finger.SetPos(6, -378);
					finger.DoRoundMove(6, -478, 422, -202 - 100, 1.5f);
					break;
				default:
					break;
			}
		}
		private void HideFingerGuide()
		{
			if (finger != null && finger.gameObject != null)
			{
				// Running animations are stopped before the object is destroyed. The field keeps
				// its reference, and the next Show replaces it.
				finger.AbortAllActions();
				UnityEngine.Object.Destroy(finger.gameObject);
			}
		}

		// たくさんある処理を全部ここに書いていく


		// 下段の机をタップした時の処理
		// 切るときの開始地点を覚えておく
		public void DidFingerDown(PointerEventData ev)
		{
			if (isTouchEnabled == false) return;

			isTouchDown      = true;
			// The camera world point is divided by the canvas x scale to get canvas units. For
			// example, a scale of 0.5 turns world x 100 into 200.
			Vector2 worldPos = Root.instance.camera2D.ScreenToWorldPoint(ev.position) * 1.0f / Root.instance.canvasResizer.canvas.gameObject.transform.localScale.x;
			_touchStartPos   = worldPos;

			// A press within 120 units of the top-right corner clicks the pause button. The press
			// still falls through to the step handling below.
			if (worldPos.x > instance.size.x / 2 - 120) {
				if (worldPos.y > instance.size.y / 2 - 120) {
					buttonPause.DispatchClickEventManually();
				}
			}

			Step nowStep = Models.Pavilion01.Processing.instance.stepList[0];

			// The SelectCream phase returns here, so the finger guide stays visible.
			if (nowStep.step == StepTypeEnum.SelectCream) return;


			HideFingerGuide();
			if (nowStep.step == StepTypeEnum.SpreadUpperLeft ||
				nowStep.step == StepTypeEnum.SpreadUpperRight ||
				nowStep.step == StepTypeEnum.SpreadSideLeft ||
				nowStep.step == StepTypeEnum.SpreadSideRight
			){
				// Showing the knife here is what allows spread moves. Those cases in DidFingerMove
				// return unless the knife alpha is exactly 1.
				knife.SetPos(worldPos.x, worldPos.y);
				knife.alpha = 1.0f;
			}
		}

		// 指を動かした時の処理
		// その距離が指定の距離に達すると終了
		public void DidFingerMove(PointerEventData ev)
		{
			if (isTouchDown == false) return;
			if (isTouchEnabled == false) return;
			Vector2 worldPos = Root.instance.camera2D.ScreenToWorldPoint(ev.position) * 1.0f / Root.instance.canvasResizer.canvas.gameObject.transform.localScale.x;
			Step nowStep = Models.Pavilion01.Processing.instance.stepList[0];
			if (nowStep.step == StepTypeEnum.SelectCream) return;
			Rect rect;
			switch (nowStep.step)
			{
				case StepTypeEnum.CutCircle:
				case StepTypeEnum.CutStraight:
				{
					// Rect(x, y, w, h) covers x from -652 to 650 and y from -598 to -134.
					rect = new Rect(-652, -598, 1302, 464); // サイズは適当
					if (rect.Contains(worldPos))
					{
						// Only a rightward drag counts. For example, start x -400 and current x
						// -240 give 160, which passes 150.
						float moveAmountX = worldPos.x - _touchStartPos.x;
						float CUT_AMOUNT = 150.0f;
						if (CUT_AMOUNT < moveAmountX)
						{
							isTouchEnabled = false;

							if (ResourceLoader.instance.IsPlayingSE() == false)
							{
								ResourceLoader.instance.PlaySE("Pavilion01/Processing/SE_cut", loop:true, volume:0.0f, sameFileBehaviour:-1f);
							}

							isTouchDown = false;
							this.NextStep();
						}
					}
					break;
				}
				case StepTypeEnum.CutStraightFreePosition:
				{
					// Both axes must pass, and finger movement is multiplied by 5. Example: from
					// (-300, 0) to (300, -100) gives deltas 600 and 100, so the finger must move
					// more than 120 units across and 20 units vertically.
					float deltaXStepByStep = Mathf.Abs(((CutStep)nowStep).from.x - ((CutStep)nowStep).to.x);
					float deltaYStepByStep = Mathf.Abs(((CutStep)nowStep).from.y - ((CutStep)nowStep).to.y);
					rect = new Rect(-652, -498, 1302, 584); // サイズは適当
					if (rect.Contains(worldPos))
					{
						float moveAmountX = Mathf.Abs(worldPos.x - _touchStartPos.x) * 5.0f; // 多すぎたので -> 2.5f -> 5.0f
						float moveAmountY = Mathf.Abs(worldPos.y - _touchStartPos.y) * 5.0f; // 多すぎたので -> 2.5f -> 5.0f

						if (deltaXStepByStep < moveAmountX && deltaYStepByStep < moveAmountY)
						{
							isTouchEnabled = false;

							if (ResourceLoader.instance.IsPlayingSE() == false)
							{
								ResourceLoader.instance.PlaySE("Pavilion01/Processing/SE_cut", loop:true, volume:0.0f, sameFileBehaviour:-1f);
							}

							isTouchDown = false;
							this.NextStep();
						}
					}
					break;
				}
				case StepTypeEnum.Cream:
				{
					// This area spans x from -222 to 232 and y from -60 to 642. The same area is
					// used by all four topping cases and the rotate and lift cases.
					rect = new Rect(-222, -120+60, 454, 702); // サイズは適当
					if (rect.Contains(worldPos))
					{
						// The sign is flipped so that a downward drag is positive. The finger must
						// move more than 100 units down.
						float moveAmountY = -(worldPos.y - _touchStartPos.y);
						float CUT_AMOUNT = 100.0f;
						if (CUT_AMOUNT < moveAmountY)
						{
							isTouchEnabled = false;

							if (ResourceLoader.instance.IsPlayingSE() == false)
							{
								ResourceLoader.instance.PlaySE("Pavilion01/Processing/SE_put_cream", loop:true, volume:0.0f, sameFileBehaviour:-1f);
							}

							topping.sequence.InitOrLoad("DeleteAfterFadeOut").Add(() => {
								topping.FadeOut(0.2f, EaseType.linear, LoopType.none);
								ToppingAdded toppingAdded = this.Instantiate<ToppingAdded>();
								// A ToppingStep sortingOrder of -1 means the order is computed.
								// With 4 sponges and upCakeCount 1, that gives 3 + 3 × 2 - 1 = 8,
								// above sponge 2, whose order is 2 + 2 × 2 = 6.
								toppingAdded.Setup(
									nowStep.afterImageName, 
									nowStep.afterImageAtlas, 
									nowStep.adjustPosition.x,
									-180 + nowStep.adjustPosition.y,
									((ToppingStep)nowStep).sortingOrder != -1
									? ((ToppingStep)nowStep).sortingOrder
									: (int)OrderEnum.Topping + (spongeList.Count - upCakeCount) * 2 - 1);
								if (Models.Pavilion01.Cake.instance.cakeType == CakeType.Cake21) {
									toppingAdded.scale *= 1.25f;
								}
								toppingAddedList.Add(toppingAdded);
							}).Wait(0.25f).Add(() => {
								// NextStep runs before isTouchDown is cleared. Moves during the
								// 0.25 s wait are already blocked by isTouchEnabled being false.
								UnityEngine.Object.Destroy(topping.gameObject);
								this.NextStep();
								isTouchDown = false;
							}).Run();

						}
					}
					break;
				}
				case StepTypeEnum.Fruit:
				{
					rect = new Rect(-222, -120+60, 454, 702); // サイズは適当
					if (rect.Contains(worldPos))
					{
						float moveAmountY = -(worldPos.y - _touchStartPos.y);
						float CUT_AMOUNT = 100.0f;
						if (CUT_AMOUNT < moveAmountY)
						{
							isTouchEnabled = false;
							if (ResourceLoader.instance.IsPlayingSE() == false)
							{
								ResourceLoader.instance.PlaySE("Pavilion01/Processing/SE_put_fruits", loop:true, volume:0.0f, sameFileBehaviour:-1f);
							}
							topping.sequence.InitOrLoad("DeleteAfterFadeOut").Add(() => {
								topping.FadeOut(0.2f, EaseType.linear, LoopType.none);
								ToppingAdded toppingAdded = this.Instantiate<ToppingAdded>();
								toppingAdded.Setup(
									nowStep.afterImageName, 
									nowStep.afterImageAtlas, 
									nowStep.adjustPosition.x,
									-180 + nowStep.adjustPosition.y,
									(int)OrderEnum.Topping + (spongeList.Count - upCakeCount) * 2 - 1);
								if (Models.Pavilion01.Cake.instance.cakeType == CakeType.Cake21) {
									toppingAdded.scale *= 1.25f;
								}
								toppingAddedList.Add(toppingAdded);
							}).Wait(0.25f).Add(() => {
								UnityEngine.Object.Destroy(topping.gameObject);
								this.NextStep();
								isTouchDown = false;
							}).Run();

						}
					}
					break;
				}
				case StepTypeEnum.Jam:
				{
					rect = new Rect(-222, -120+60, 454, 702); // サイズは適当
					if (rect.Contains(worldPos))
					{
						float moveAmountY = -(worldPos.y - _touchStartPos.y);
						float CUT_AMOUNT = 100.0f;
						if (CUT_AMOUNT < moveAmountY)
						{
							isTouchEnabled = false;
							if (ResourceLoader.instance.IsPlayingSE() == false)
							{
								ResourceLoader.instance.PlaySE("Pavilion01/Processing/SE_put_fruits", loop:true, volume:0.0f, sameFileBehaviour:-1f);
							}
							topping.sequence.InitOrLoad("DeleteAfterFadeOut").Add(() => {
								topping.FadeOut(0.2f, EaseType.linear, LoopType.none);
								ToppingAdded toppingAdded = this.Instantiate<ToppingAdded>();
								toppingAdded.Setup(
									nowStep.afterImageName, 
									nowStep.afterImageAtlas, 
									nowStep.adjustPosition.x,
									-185 + nowStep.adjustPosition.y,
									(int)OrderEnum.Topping + (spongeList.Count - upCakeCount) * 2 - 1);
								toppingAddedList.Add(toppingAdded);
							}).Wait(0.25f).Add(() => {
								UnityEngine.Object.Destroy(topping.gameObject);
								this.NextStep();
								isTouchDown = false;
							}).Run();

						}
					}
					break;
				}
				case StepTypeEnum.ToppingWithChangeImage:
				{
					rect = new Rect(-222, -120+60, 454, 702); // サイズは適当
					if (rect.Contains(worldPos))
					{
						float moveAmountY = -(worldPos.y - _touchStartPos.y);
						float CUT_AMOUNT = 100.0f;
						if (CUT_AMOUNT < moveAmountY)
						{
							isTouchEnabled = false;

							if (ResourceLoader.instance.IsPlayingSE() == false)
							{
								ResourceLoader.instance.PlaySE("Pavilion01/Processing/SE_put_cream", loop:true, volume:0.0f, sameFileBehaviour:-1f);
							}

							topping.sequence.InitOrLoad("DeleteAfterFadeOut").Add(() => {
								topping.FadeOut(0.2f, EaseType.linear, LoopType.none);
								// This case adds no ToppingAdded: the topping fades out and sponge
								// 0 changes to the after image.
								spongeList[0].LoadImage(nowStep.afterImageName, nowStep.afterImageAtlas);
							}).Wait(0.25f).Add(() => {
								UnityEngine.Object.Destroy(topping.gameObject);
								this.NextStep();
								isTouchDown = false;
							}).Run();
						}
					}
					break;
				}
				case StepTypeEnum.Rotate:
				{
					rect = new Rect(-222, -120+60, 454, 702); // サイズは適当
					if (rect.Contains(worldPos))
					{
						float moveAmountX = Mathf.Abs(worldPos.x - _touchStartPos.x);
						float moveAmountY = Mathf.Abs(worldPos.y - _touchStartPos.y);
						float CUT_AMOUNT = 25.0f;
						// Both axes must move more than 25 units, so a purely horizontal or purely
						// vertical drag does not count.
						if (CUT_AMOUNT < moveAmountX && CUT_AMOUNT < moveAmountY)
						{
							isTouchEnabled = false;

							sequence.InitOrLoad("Rotate").Add(() => {
								this.HideFingerGuide();
								// Sponge 0 turns to -180 degrees. Sponge 1 then covers it with the
								// after image while sponge 0 fades. Sponge 0's rotation is reset
								// and it takes the after image, and sponge 1 is hidden 0.25 s
								// later.
								spongeList[0].RotateToZ(-180, 0.5f, EaseType.linear, LoopType.none);
							}).Wait(0.55f).Add(() => {
								spongeList[0].FadeOut(0.8f, EaseType.easeInBounce, LoopType.none);
								spongeList[1].position = spongeList[0].position;
								spongeList[1].LoadImage(nowStep.afterImageName, nowStep.afterImageAtlas);
								spongeList[1].alpha = 1.0f;
							}).Wait(1.2f).Add(() => {
								spongeList[0].RotateToZ(0, 0.1f, EaseType.linear, LoopType.none);
							}).Wait(0.15f).Add(() => {
								spongeList[0].LoadImage(nowStep.afterImageName, nowStep.afterImageAtlas);
								spongeList[0].alpha = 1.0f;
								spongeList[1].sequence.InitOrLoad("FadeOut_changeImg").Wait(0.25f).Add(() => {
									spongeList[1].alpha = 0.0f;
								}).Run();
							}).Add(() => {
								this.NextStep();
							}).Run();
						}
					}
					break;
				}
				case StepTypeEnum.DoUpperCakeUp:
				{
					rect = new Rect(-222, -120+60, 454, 702); // サイズは適当
					if (rect.Contains(worldPos))
					{
						// A vertical drag of more than 50 units in either direction lifts the
						// sponge.
						float moveAmountY = Mathf.Abs(worldPos.y - _touchStartPos.y);
						float CUT_AMOUNT = 50.0f;
						if (CUT_AMOUNT < moveAmountY)
						{
							isTouchEnabled = false;
							sequence.InitOrLoad("DoUpperCakeUp").Add(() => {
								// A MoveStep index of -1 means the sponge at upCakeCount is
								// lifted. The target y is 1200 - 100 + dropSpongeOffsetY.
								spongeList[((MoveStep)nowStep).index != -1 ? ((MoveStep)nowStep).index : upCakeCount].MoveTo(
									0.0f, 1200 + Models.Pavilion01.Processing.instance.dropSpongeOffsetY + PLATE_OFFSET_Y,
									1.5f, EaseType.easeOutSine, LoopType.none);
								ResourceLoader.instance.PlaySE("Pavilion01/Processing/SE_up_bowl", loop:true, volume:0.0f, sameFileBehaviour:-1f);
							}).Wait(1.55f).Add(() => {
								spongeList[((MoveStep)nowStep).index != -1 ? ((MoveStep)nowStep).index : upCakeCount].alpha = 0.0f;
								this.NextStep();
							}).Run();
						}
					}
					break;
				}
				case StepTypeEnum.SpreadUpperLeft:
				case StepTypeEnum.SpreadUpperRight:
				{
					// Moves count only while the knife is shown, which happens after a press in
					// this step.
					if (knife.alpha != 1.0f) return;

					if (ResourceLoader.instance.IsPlayingSE() == false)
					{
						ResourceLoader.instance.PlaySE("Pavilion01/Processing/SE_spread", loop:true, volume:0.0f, sameFileBehaviour:-1f);
					}
					rect = new Rect(-416, -268, 832, 500); // サイズは適当
					// The knife follows the finger everywhere. Distance is counted only inside the
					// rectangle, and the start point is updated there too. On re-entry, the jump
					// from the last point inside is therefore counted.
					knife.SetPos(worldPos.x, worldPos.y);
					if (rect.Contains(worldPos))
					{
						float moveAmountY = Mathf.Abs(worldPos.y - _touchStartPos.y);
						_touchStartPos = worldPos;
						_moveAmount += moveAmountY;
						if (CAKE_SPREAD_AMOUNT < _moveAmount)
						{
							// Touch stays enabled and isTouchDown stays set. The same drag keeps
							// adding to the next spread stage after that stage resets _moveAmount.
							this.NextStep();
						}
					}
					break;
				}
				case StepTypeEnum.SpreadSideLeft:
				case StepTypeEnum.SpreadSideRight:
				{
					if (knife.alpha != 1.0f) return;

					if (ResourceLoader.instance.IsPlayingSE() == false)
					{
						ResourceLoader.instance.PlaySE("Pavilion01/Processing/SE_spread", loop:true, volume:0.0f, sameFileBehaviour:-1f);
					}
					rect = new Rect(-522, -582, 1104, 462); // サイズは適当
					knife.SetPos(worldPos.x, worldPos.y);
					if (rect.Contains(worldPos))
					{
						float moveAmountX = Mathf.Abs(worldPos.x - _touchStartPos.x);
						_touchStartPos = worldPos;
						_moveAmount += moveAmountX;
						// Side strokes add horizontal distance, while upper strokes add vertical
						// distance. The threshold is the same CAKE_SPREAD_AMOUNT.
						if (CAKE_SPREAD_AMOUNT < _moveAmount)
						{
							this.NextStep();
						}
					}
					break;
				}
				default:
					break;
			}

		}
		// 指を離した時の処理
		// 移動量が足りてなかったら元に戻す
		public void DidFingerUp(PointerEventData ev)
		{
			if (isTouchEnabled == false) return;
			isTouchDown = false;
			Step nowStep = Models.Pavilion01.Processing.instance.stepList[0];

			if (nowStep.step == StepTypeEnum.SelectCream) return;

			// Shows the guide again for the current step so the user can retry.
			if (nowStep.step == StepTypeEnum.CutStraightFreePosition) {
				ShowFingerGuide(((CutStep)nowStep).from, ((CutStep)nowStep).to);
			} else {
				ShowFingerGuide();
			}

			if (nowStep.step == StepTypeEnum.SpreadUpperLeft ||
				nowStep.step == StepTypeEnum.SpreadUpperRight ||
				nowStep.step == StepTypeEnum.SpreadSideLeft ||
				nowStep.step == StepTypeEnum.SpreadSideRight
			){
				// Releasing during a spread hides the knife, so the next press must show it again
				// before moves count.
				knife.alpha = 0.0f;
				if (ResourceLoader.instance.IsPlayingSE())
				{
					ResourceLoader.instance.StopSE();
				}
			}
		}

		// デコレーションパーツを選択
		public void DidFingerMoveDragDummy(PointerEventData ev, Deco self)
		{

			Vector2 worldPos = Root.instance.camera2D.ScreenToWorldPoint(ev.position);

			// Accepts drags that reach x from -480 to 498 and y from -630 to 200.
			Rect rect = new Rect(-480, -530 - 100, 978, 830);
			if (rect.Contains(worldPos))
			{
				var selectDecoData = Models.Pavilion01.Processing.instance.cakeTypeSpecial.GetDecoDataFromSprite(self); // ドラッグされたものをキャスト
				if (selectedDecoData != selectDecoData) {
					selectedDecoData = selectDecoData;
					// おっきいスポンジを交換
					{
						// The base sponge shows the chosen cream's cakebody image, tinted with its
						// color, as a preview. DidTapCallbackButtonNext restores the images.
						string imageName = "cakebody_4";
						string spriteSheetName = "Pavilion01/Processing/{0}Cream/Parts01".Sprintf(selectedDecoData.CreamData.BaseName);
						spongeList[0].LoadImage(imageName, spriteSheetName);
						spongeList[0].color = ColorParser.RGB(Models.Pavilion01.Cake.instance.CreamColorHexCode(selectedDecoData.CreamData.creamColor));

						ResourceLoader.instance.PlayVoice("Pavilion01/Processing/VO_choice_cream", loop:true, volume:0.0f, sameFileBehaviour:-1f);
					}

					// The first selection reveals the button and turns on its collision. Every new
					// selection restarts the pop-in from 0.1 to 1 scale.
					if (buttonNext.alpha == 0.0f) {
						//競合防止
						buttonNext.SetCollision();
						buttonNext.alpha = 1.0f;
					}
					buttonNext.SetScaleRate(0.1f, 0.1f);
					buttonNext.ScaleTo(1.0f, 1.0f, 0.5f, EaseType.easeOutBack, LoopType.none);
				}
			}


		}

		/// <summary>
		/// Ends the cream choice. It blocks further input on the button and decos, restores the
		/// sponges, removes the tray, records the cream and advances past SelectCream.
		/// </summary>
		public void DidTapCallbackButtonNext(PointerEventData gesture)
		{
			ResourceLoader.instance.PlaySE("Pavilion01/Processing/SE_next_button",
				loop:true, volume:0.0f, sameFileBehaviour:-1f);

			buttonNext.RemoveCollision();
			buttonNext.FadeOut(0.1f, EaseType.linear, LoopType.none);
			foreach (var decoData in Models.Pavilion01.Processing.instance.cakeTypeSpecial.decoItemList)
			{
				decoData.deco.RemoveCollision();
			}


			// スポンジを差し替えてDecoを破棄
			{
				// A separate spongeIndex skips null data entries, matching how Perform built
				// spongeList, so each data entry goes back to its own sponge.
				int spongeIndex = 0;
				for (int i = 0; i < Models.Pavilion01.Processing.instance.spongeDataList.Count; i++)
				{
					if (Models.Pavilion01.Processing.instance.spongeDataList[i] == null)
						continue;
					spongeList[spongeIndex].LoadImage(
						Models.Pavilion01.Processing.instance.spongeDataList[i].imageName,
						Models.Pavilion01.Processing.instance.spongeDataList[i].spriteSheetName);
					// Clears the tint that the cream preview put on sponge 0.
					spongeList[spongeIndex].color = Color.white;
					spongeIndex++;
				}
			}

			sequence.InitOrLoad("DestroyDecos").Add(() => {
				// The tray slides to x = -230 over 0.5 s and is destroyed after 0.55 s.
				decoBase.MoveTo(-230.0f, 0.0f, 0.5f, EaseType.easeOutSine, LoopType.none);
			}).Wait(0.55f).Add(() => {
				// デコレーションを場外で display しないようにここで破棄
				GameObject.Destroy(decoBase.gameObject);
			}).Run();

			Models.Pavilion01.Processing.instance.cakeTypeSpecial.CreamSelected(selectedDecoData);

			this.NextStep();
		}
		/// <summary>
		/// Sets the shop phase before switching, so the Shop container starts in ReceiveBefore.
		/// </summary>
		private void PushNextButtonDecorationPart(Decoration.NextButton button)
		{

			Models.Pavilion01.Shop.instance.phase = ContainerShopPhase.ReceiveBefore;
			Root.instance.ToggleContainer<Shop.Container, Processing.Container>();
		}

		/// <summary>
		/// Like ShowFingerGuide, this enables touch and replaces the finger. It does not read the
		/// current step, and it plays only the optional below-center motion.
		/// </summary>
		private void ShowApplePieFingerGuide (bool withDropMotion)
		{
			isTouchEnabled = true;
			HideFingerGuide();
			finger = this.Instantiate<Finger>();
			if (withDropMotion) {
				finger.MotionBelowCenter();
			}
		}
	}
}
