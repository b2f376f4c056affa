/*
 * Runs the cake-preparation stage as a chain of phases driven by the model's phaseList. Prepare
 * queues the voices, sprite sheet and background that the listed phases and the cake type need.
 * Perform starts the BGM, initializes the model, builds the pause button and background, and
 * starts the chain. RunNextPhase dispatches each entry by name to a Phase method, and most phases
 * end by calling RunNextPhase again. Phases that do not call it leave the chain waiting for an
 * outside call, and PhaseTransition ends the chain by switching to the Oven container. Scene
 * objects are shared through fields, so a phase relies on objects that earlier phases created,
 * such as bowl, regionIcon and pan.
 */
using UnityEngine;
using ZennoVik.Tweens;
using ZennoVik.Libraries;
using ZennoVik;

namespace Assemblies.Pavilion01.Prepare
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		/// <summary>
		/// Set in Awake, so each newly awakened Container replaces the previous reference; it stays
		/// null until some Awake has run.
		/// </summary>
		private static Container _instance = null;
		public static Container instance{ get {return _instance;} }

		/// <summary>
		/// Starts at -1 because RunNextPhase increments before reading, so the first dispatch uses
		/// phaseList[0].
		/// </summary>
		public int currentPhaseIndex = -1;
		/// <summary>
		/// Advanced only by PhaseDrop, before it is used, so the first Drop entry activates icon 0
		/// and the third activates icon 2.
		/// </summary>
		public int currentIconDropIndex = -1;

		/// <summary>
		/// Re-created by several Before phases and destroyed without a null check by the matching
		/// After phases, so each After phase relies on the preceding phase having assigned it.
		/// </summary>
		public Finger finger;
		/// <summary>
		/// Each StirBefore variant creates only one of whisk and pallet, depending on its mode;
		/// PhaseStirAfter destroys whichever of the two fields is set.
		/// </summary>
		public Whisk whisk;
		public Pallet pallet;
		public Bowl bowl;
		public Pan pan;
		public PourBowl pourBowl;
		public PourDough pourDough;
		public TasteIcon tasteIcon;
		public Mitten mittenLeft;
		public Mitten mittenRight;
		public Background background;
		public RegionIcon regionIcon;
		public Gauge gauge;
		public IngredientIcon ingredientGripping;
		public IngredientMoving				ingredientMoving;
		public IngredientMoving				ingredientMovingSubstitute;
		public IngredientDropping			ingredientDropping;
		public IngredientDropping			ingredientDroppingSubstitute;

		Vector3 startPosition;

		public override void	Awake()
		{
			_instance = this;
		}

		/// <summary>
		/// Queues only what the listed phases and the cake will play. Allergy narration is added
		/// only when isAllergy, per-phase clips only for phases in phaseList, taste guides by cake
		/// type, and one drop clip for each ingredient of the cake type. Everything is queued
		/// before base.Prepare is called.
		/// </summary>
		public override void	Prepare()
		{
			AddPrepareAudioItem("Pavilion01/Prepare/BGM_cook");
			AddPrepareAudioItem("Pavilion01/Prepare/VO_guide_01");
			if(Models.Pavilion01.Cake.instance.isAllergy){
				AddPrepareAudioItem("Pavilion01/Prepare/VO_allergy_narration_01");
				AddPrepareAudioItem("Pavilion01/Prepare/VO_allergy_narration_02");
				AddPrepareAudioItem("Pavilion01/Prepare/VO_allergy_narration_prefix");
				AddPrepareAudioItem("Pavilion01/Prepare/VO_allergy_narration_suffix");
			}
			// A phase listed more than once adds its clips again; phases with no case here add
			// nothing.
			foreach(Models.Pavilion01.Enumerates.ContainerPreparePhase phase in Models.Pavilion01.Prepare.instance.phaseList ){
				switch( phase ){
				case Models.Pavilion01.Enumerates.ContainerPreparePhase.PourAfter:
					AddPrepareAudioItem("Pavilion01/Prepare/VO_cheer_pour_01");
					AddPrepareAudioItem("Pavilion01/Prepare/VO_cheer_pour_02");
					break;
				case Models.Pavilion01.Enumerates.ContainerPreparePhase.StirFinish:
					AddPrepareAudioItem("Pavilion01/Prepare/VO_cheer_stir_03");
					break;
				case Models.Pavilion01.Enumerates.ContainerPreparePhase.StirStart:
					AddPrepareAudioItem("Pavilion01/Prepare/VO_guide_02");
					break;
				case Models.Pavilion01.Enumerates.ContainerPreparePhase.TastePutBefore:
					AddPrepareAudioItem("Pavilion01/Prepare/VO_guide_03");
					break;
				case Models.Pavilion01.Enumerates.ContainerPreparePhase.PourBefore:
					AddPrepareAudioItem("Pavilion01/Prepare/VO_guide_05");
					break;
				case Models.Pavilion01.Enumerates.ContainerPreparePhase.DropStart:
					AddPrepareAudioItem("Pavilion01/Prepare/VO_guide_06");
					break;
				case Models.Pavilion01.Enumerates.ContainerPreparePhase.StirBeforeByPalletWithCheer:
					AddPrepareAudioItem("Pavilion01/Prepare/VO_cheer_stir_04");
					break;
				case Models.Pavilion01.Enumerates.ContainerPreparePhase.StirBeforeByPalletWithGuide:
					AddPrepareAudioItem("Pavilion01/Prepare/VO_guide_04");
					break;
				}
			}
			// These two checks mirror the cake-type branches in PhaseTastePutBefore, so the taste
			// guide clip it plays is one that was queued.
			if(Models.Pavilion01.Cake.instance.cakeType == Models.Pavilion01.Enumerates.CakeType.Cake21){
				AddPrepareAudioItem("Pavilion01/Prepare/VO_guide_16");
			}
			if(Models.Pavilion01.Cake.instance.cakeType == Models.Pavilion01.Enumerates.CakeType.Cake11 || Models.Pavilion01.Cake.instance.cakeType == Models.Pavilion01.Enumerates.CakeType.Cake11_2){
				AddPrepareAudioItem("Pavilion01/Prepare/VO_guide_17");
			}
			// The name is built with the same format and ToLowerSnakeCase form as
			// ActivateCurrentIngredientIcon, so each ingredient in ingredientListMap for this cake
			// type gets its drop voice queued.
			foreach(Models.Pavilion01.Enumerates.IngredientType ingredientType in Models.Pavilion01.Prepare.ingredientListMap[ Models.Pavilion01.Cake.instance.cakeType ] ){
				AddPrepareAudioItem("Pavilion01/Prepare/VO_drop_ingredient_{0}".Sprintf(ingredientType.ToString().ToLowerSnakeCase()));
			}
			if(Models.Pavilion01.Cake.instance.cakeType == Models.Pavilion01.Enumerates.CakeType.Cake15){
				AddPrepareSpriteSheet("Pavilion01/Prepare/Griddle");
			}
			AddPrepareRawImage("Pavilion01/Common/background");
			base.Prepare();
			onPrepareDelegateList.Add(()=>{
				return true;
			});
		}

		/// <summary>
		/// base.Perform is awaited first, so the BGM and the phase chain start only after it
		/// completes; Initialize runs before RunNextPhase first reads phaseList.
		/// </summary>
		public override System.Collections.IEnumerator	Perform()
		{
			yield return StartCoroutine( base.Perform() );

			ResourceLoader.instance.PlayBGM("Pavilion01/Prepare/BGM_cook");

			Models.Pavilion01.Prepare.instance.Initialize();

			// RunNextPhase is called as soon as Run returns, and the first phase method then
			// re-initializes the same sequence object under its own name.
			sequence
				.Init("Init")
				.Add(()=>{
					// On Escape key-up, asks Root to confirm going back to the title.
					Root.instance.keyEventManager.RegisterKeyUpEventHandler( this, KeyCode.Escape, Root.instance.confirmBackToTitle<Prepare.Container> );
					this.Instantiate<Assemblies.Pavilion01.Common.ButtonPause>().parent = this;
					background = this.Instantiate<Background>();
					performed = true;
				})
				.Run();
			RunNextPhase();
		}

		/// <summary>
		/// Builds the method name from the enum entry: for DropStart it calls PhaseDropStart.
		/// SendMessage calls that method on every MonoBehaviour of this GameObject. With
		/// DontRequireReceiver, an entry with no matching method raises no error, but nothing then
		/// calls RunNextPhase, so the chain stops. Calling past the end of phaseList throws.
		/// </summary>
		public void RunNextPhase(){
			eventReceivable = false;
			currentPhaseIndex++;
			string methodName = "Phase" + Models.Pavilion01.Prepare.instance.phaseList[currentPhaseIndex].ToString();
			// The model phase is updated before dispatch, so code reading it during the phase
			// method already sees the new phase.
			Models.Pavilion01.Prepare.instance.phase = Models.Pavilion01.Prepare.instance.phaseList[currentPhaseIndex];
			SendMessage( methodName, SendMessageOptions.DontRequireReceiver  );
		}

		/// <summary>
		/// Creates the bowl, which later phases extend with bowlPut, bowlStir, bowlMarble and
		/// bowlTaste. Advances only after the opening guide voice has finished.
		/// </summary>
		public void PhaseStart(){
			sequence
				.Init("Start")
				.Add(()=>{
					bowl = this.Instantiate<Bowl>();
				})
				.Wait(0.5f)
				.PlayVoice("Pavilion01/Prepare/VO_guide_01")
				.WaitForFinishPlayVoice()
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		public void PhaseDescription(){
			// Assigned in the first step and captured by every later step, so each step works on
			// the instance created there.
			RegionDescription regionDescription = null;
			sequence
				.Init("PhaseDescription")
				.Add(()=>{
					regionDescription = this.Instantiate<RegionDescription>();
				})
				.Wait(0.5f)
				.Add(()=>{
					// Slides in to x=150 over 0.5 s; the following 0.5 s wait covers the bounce
					// before the prefix narration.
					regionDescription.MoveToX( 150f, 0.5f, EaseType.easeOutBounce, LoopType.none );
				})
				.Wait(0.5f)
				.PlayVoice("Pavilion01/Prepare/VO_allergy_narration_prefix")
				.WaitForFinishPlayVoice()
				.Wait( 0.25f )
				.Add( ()=>{
					// The prefix and suffix clips are awaited, but clips 01 and 02 are not. Icon 2
					// pumps 1.75 s after clip 01 starts, and clip 02 starts 2 s after clip 01.
					// iconList needs at least four entries for these indices.
					regionDescription.iconList[0].status = Assemblies.Pavilion01.Prepare.DescriptionIcon.Status.Pump;
				})
				.Wait( 0.25f )
				.PlayVoice("Pavilion01/Prepare/VO_allergy_narration_01")
				.Wait(1.75f)
				.Add( ()=>{
					regionDescription.iconList[2].status = Assemblies.Pavilion01.Prepare.DescriptionIcon.Status.Pump;
				})
				.Wait( 0.25f )
				.PlayVoice("Pavilion01/Prepare/VO_allergy_narration_02")
				.Wait(1.75f)
				.Add( ()=>{
					regionDescription.iconList[3].status = Assemblies.Pavilion01.Prepare.DescriptionIcon.Status.Pump;
				})
				.Wait( 0.25f )
				.PlayVoice("Pavilion01/Prepare/VO_allergy_narration_suffix")
				.WaitForFinishPlayVoice()
				.Wait(0.5f)
				.Add(()=>{
					// Slides off to x=-600 over 0.5 s, and the 0.75 s wait covers the whole move
					// before the destroy.
					regionDescription.MoveToX( -600f, 0.5f, EaseType.easeInBack, LoopType.none );
				})
				.Wait(0.75f)
				.Add(()=>{
					Object.Destroy( regionDescription );
					RunNextPhase();
				})
				.Run();
		}

		/// <summary>
		/// Creates bowlPut, which the stir phases later hide and restore, and the icon region that
		/// the Drop phases activate.
		/// </summary>
		public void PhaseDropStart(){
			sequence
				.Init("PhaseDropStart")
				.Add(()=>{
					bowl.bowlPut   = bowl.Instantiate<BowlPut>();
					regionIcon     = this.Instantiate<RegionIcon>();
				})
				.Wait( 0.5f )
				.PlayVoice("Pavilion01/Prepare/VO_guide_06")
				.Add(()=>{
					regionIcon.Initialize();
				})
				.WaitForResult(()=>{
					// Polls until regionIcon's own sequence no longer holds an entry named
					// Initialize, so the chain advances only after the icon setup has run its
					// course.
					return !regionIcon.sequence.Exists("Initialize");
				}
				)
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		public void PhaseDropBefore(){
			// Sets the model phase itself, so it is DropBefore whatever invoked this method.
			Models.Pavilion01.Prepare.instance.phase = Models.Pavilion01.Enumerates.ContainerPreparePhase.DropBefore;
			sequence
				.InitOrLoad("PhaseDropBefore")
				.Add(()=>{
					regionIcon.Show();
				})
				.Wait(0.55f)
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		/// <summary>
		/// Does not advance: after activating the next icon and playing its voice, the chain waits
		/// until RunNextPhase is called from elsewhere.
		/// </summary>
		public void PhaseDrop(){
			currentIconDropIndex++;
			ActivateCurrentIngredientIcon( true );
		}

		/// <summary>
		/// Hides the icon region 0.5 s in and advances 0.75 s after that.
		/// </summary>
		public void PhaseDropAfter(){
			sequence
				.InitOrLoad("PhaseDropAfter")
				.Wait(0.5f)
				.Add(()=>{
					regionIcon.Hide();
				})
				.Wait(0.75f)
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		public void PhaseDropFinish(){
			sequence
				.Init("PhaseDropFinish")
				.Wait( 0.75f )
				.Add(()=>{
					// Destroys the whole regionIcon GameObject, so phases that use regionIcon or
					// ActivateCurrentIngredientIcon must come before this one.
					Object.Destroy( regionIcon.gameObject );
					RunNextPhase();
				})
				.Run();
		}

		public void PhaseStirStart(){
			sequence
				.Init("PhaseStirStart")
				.Add(()=>{
					// bowlStir must exist before the StirBefore variants call bowlStir.In() and
					// before PhaseStirCurrentResourceRelease reads bowlStir.phase.
					bowl.bowlStir   = bowl.Instantiate<BowlStir>();
				})
				.PlayVoice("Pavilion01/Prepare/VO_guide_02", 0.5f)
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		/// <summary>
		/// The three StirBefore variants share the sequence name PhaseStirBefore and differ only in
		/// tool, finger motion and voice. bowlPut goes transparent while stirring, and
		/// PhaseStirAfter restores it. None of them advances, so the chain waits for an outside
		/// RunNextPhase call.
		/// </summary>
		public void PhaseStirBeforeByWhisk(){
			sequence
				.InitOrLoad("PhaseStirBefore")
				.Add(()=>{
					bowl.modeForStir = Bowl.ModeForStir.Whisk;
					bowl.bowlStir.In();
					bowl.bowlPut.alpha = 0f;
					finger = this.Instantiate<Finger>();
					finger.MotionCircleBottom();
					finger.Show();
					whisk = this.Instantiate<Whisk>();
					whisk.MotionCircle();
					// The tool is created with its circle motion but hidden; only the finger guide
					// is shown.
					whisk.Hide();
				})
				.Run();
		}
		public void PhaseStirBeforeByPalletWithGuide(){
			sequence
				.InitOrLoad("PhaseStirBefore")
				.Add(()=>{
					bowl.modeForStir = Bowl.ModeForStir.Pallet;
					bowl.bowlStir.In();
					bowl.bowlPut.alpha = 0f;
					finger = this.Instantiate<Finger>();
					finger.MotionCircleMiddle();
					finger.Show();
					pallet = this.Instantiate<Pallet>();
					pallet.MotionCircle();
					pallet.Hide();
				})
				.PlayVoice("Pavilion01/Prepare/VO_guide_04")
				.Run();
		}

		public void PhaseStirBeforeByPalletWithCheer(){
			sequence
				.InitOrLoad("PhaseStirBefore")
				.Add(()=>{
					bowl.modeForStir = Bowl.ModeForStir.Pallet;
					bowl.bowlStir.In();
					bowl.bowlPut.alpha = 0f;
					finger = this.Instantiate<Finger>();
					finger.MotionCircleMiddle();
					finger.Show();
					pallet = this.Instantiate<Pallet>();
					pallet.MotionCircle();
					pallet.Hide();
				})
				.PlayVoice("Pavilion01/Prepare/VO_cheer_stir_04")
				.Run();
		}

		/// <summary>
		/// Each Stir entry raises bowlStir.process by one and then waits for an outside advance.
		/// </summary>
		public void PhaseStir(){
			sequence
				.InitOrLoad("PhaseStir")
				.Add(()=>{
					bowl.bowlStir.process++;
				})
				.Run();
		}

		/// <summary>
		/// Stops any sound effect and moves bowlPut.index up by one for each stir round. Then it
		/// swaps the stir view back to bowlPut and removes the guides. The null checks on whisk and
		/// pallet let one method serve every variant, since each variant assigns only one tool.
		/// </summary>
		public void PhaseStirAfter(){
			sequence
				.InitOrLoad("PhaseStirAfter")
				.Add(()=>{
					ResourceLoader.instance.StopSE();
					bowl.bowlPut.index++;
				})
				.Add(()=>{
					bowl.bowlStir.Hide(	);
					bowl.bowlPut.alpha = 1f;
					Object.Destroy( finger.gameObject );
					if( null != whisk ){
						Object.Destroy( whisk.gameObject );
					}
					if( null != pallet ){
						Object.Destroy( pallet.gameObject );
					}
				})
				.Wait(0.5f)
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		/// <summary>
		/// Plays the success SE, waits 0.5 s, plays the stir cheer, then advances.
		/// </summary>
		public void PhaseStirFinish(){
			sequence
				.Init("PhaseStirFinish")
				.PlaySE("Pavilion01/Common/SE_succeed")
				.Wait( 0.5f )
				.PlayVoice("Pavilion01/Prepare/VO_cheer_stir_03", 0.5f)
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		/// <summary>
		/// Polls until the Taste sheet is ready, so TasteIcon is not built before its sheet is
		/// loaded.
		/// </summary>
		public void PhaseTastePutStart(){
			sequence
				.Init("PhaseTastePutStart")
				.WaitForResult( ()=>{
					return ResourceLoader.instance.IsReadySpriteSheets(new string[]{
						"Pavilion01/Prepare/Taste"
					});
				})
				.Add(()=>{
					tasteIcon     = this.Instantiate<TasteIcon>();
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		/// <summary>
		/// Picks the guide clip with the same cake-type rules Prepare used to queue it. Does not
		/// advance; the chain waits for an outside call.
		/// </summary>
		public void PhaseTastePutBefore(){
			sequence
				.InitOrLoad("PhaseTastePutBefore")
				.Add(()=>{
					bowl.bowlMarble = bowl.Instantiate<BowlMarble>();
				})
				.Wait( 1f )
				.Add(()=>{
					finger = this.Instantiate<Finger>();
					finger.MotionBelowCenter();
					finger.Show();
					if( Models.Pavilion01.Cake.instance.cakeType == Models.Pavilion01.Enumerates.CakeType.Cake21 ){
						ResourceLoader.instance.PlayVoice("Pavilion01/Prepare/VO_guide_16", true);
					}else if( Models.Pavilion01.Cake.instance.cakeType == Models.Pavilion01.Enumerates.CakeType.Cake11 || Models.Pavilion01.Cake.instance.cakeType == Models.Pavilion01.Enumerates.CakeType.Cake11_2 ){
						ResourceLoader.instance.PlayVoice("Pavilion01/Prepare/VO_guide_17", true);
					}else{
						ResourceLoader.instance.PlayVoice("Pavilion01/Prepare/VO_guide_03", true);
					}
				})
				.Run();
		}

		/// <summary>
		/// Starts a 0.25 s crossfade from the taste icon to bowlMarble and advances in the same
		/// pass without waiting for the fade.
		/// </summary>
		public void PhaseTastePut(){
			sequence
				.InitOrLoad("PhaseTastePut")
				.Add(()=>{
					tasteIcon.FadeOut( 0.25f, EaseType.linear, LoopType.none );
					bowl.bowlMarble.FadeIn( 0.25f, EaseType.linear, LoopType.none );
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		/// <summary>
		/// Destroys the taste icon and the finger created in PhaseTastePutBefore.
		/// </summary>
		public void PhaseTastePutAfter(){
			sequence
				.InitOrLoad("PhaseTastePutAfter")
				.Add(()=>{
					Object.Destroy( tasteIcon.gameObject );
					Object.Destroy( finger.gameObject );
					RunNextPhase();
				})
				.Run();
		}

		public void PhaseTastePutFinish(){
			sequence
				.Init("PhaseTastePutFinish")
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		public void PhaseTasteStirStart(){
			sequence
				.Init("PhaseTasteStirStart")
				.Add(()=>{
					// Created here so PhaseTasteStirAfter can fade it in over bowlMarble.
					bowl.bowlTaste = bowl.Instantiate<BowlTaste>();
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		/// <summary>
		/// Unlike the StirBefore variants, it advances at once and leaves finger and pallet in
		/// place for the following phase.
		/// </summary>
		public void PhaseTasteStirBefore(){
			sequence
				.InitOrLoad("PhaseTasteStirBefore")
				.Add(()=>{
					bowl.modeForStir = Bowl.ModeForStir.Pallet;
					finger = this.Instantiate<Finger>();
					finger.MotionCircleMiddle();
					finger.Show();
					pallet = this.Instantiate<Pallet>();
					pallet.MotionCircle();
					pallet.Hide();
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		/// <summary>
		/// Neither animates nor advances; the chain rests here until RunNextPhase is called from
		/// outside.
		/// </summary>
		public void PhaseTasteStir(){
		}

		/// <summary>
		/// The 2.1 s wait outlasts the 2 s crossfade from bowlMarble to bowlTaste, so the fade
		/// completes before the chain advances.
		/// </summary>
		public void PhaseTasteStirAfter(){
			sequence
				.InitOrLoad("PhaseTasteStirAfter")
				.Add(()=>{
					Object.Destroy( finger.gameObject );
					Object.Destroy( pallet.gameObject );
				})
				.Add(()=>{
					bowl.bowlTaste.FadeIn(  2f, EaseType.linear, LoopType.none );
					bowl.bowlMarble.FadeOut( 2f, EaseType.linear, LoopType.none );
				})
				.Wait( 2.1f )
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		public void PhaseTasteStirFinish(){
			sequence
				.Init("PhaseTasteStirFinish")
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		/// <summary>
		/// Hides the bowl over 0.25 s, then shows the pan over 0.25 s, waiting out each step. Then
		/// it creates the pour bowl and dough that PhasePourAfter animates.
		/// </summary>
		public void PhasePourStart(){
			sequence
				.Init("PhasePourStart")
				.Add(()=>{
					pan          = this.Instantiate<Pan>();
					bowl.Hide( 0.25f );
				})
				.Wait( 0.25f )
				.Add(()=>{
					pan.Show( 0.25f );
				})
				.Wait( 0.25f )
				.Add(()=>{
					pourBowl      = this.Instantiate<PourBowl>();
					pourDough     = this.Instantiate<PourDough>();
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		/// <summary>
		/// finger is created here with MotionBelowRight and destroyed in PhasePourAfter; the chain
		/// advances 0.5 s after the guide voice step.
		/// </summary>
		public void PhasePourBefore(){
			sequence
				.InitOrLoad("PhasePourBefore")
				.Add(()=>{
					finger = this.Instantiate<Finger>();
					finger.MotionBelowRight();
				})
				.PlayVoice("Pavilion01/Prepare/VO_guide_05")
				.Wait(0.5f)
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		/// <summary>
		/// Does nothing, so the chain waits here for an outside RunNextPhase call.
		/// </summary>
		public void PhasePour(){
		}

		/// <summary>
		/// Runs the pour: the bowl tips, the dough rotates, pourDough steps three times, and then
		/// the pan's dough spreads and fills. The Wait steps add up to 5.25 s. The pour bowl and
		/// dough are destroyed after Fill and the second cheer, 1.25 s before the chain advances.
		/// </summary>
		public void PhasePourAfter(){
			sequence
				.InitOrLoad("PhasePourAfter")
				.Add(()=>{
					Object.Destroy( finger.gameObject );
					pourBowl.Pour();
				})
				.Wait( 0.25f )
				.Add(()=>{
					pourBowl.pourBowlDough.RotateDough();
				})
				.Wait( 0.25f )
				.Add(()=>{
					pourDough.Next();
				})
				.Wait( 0.25f )
				.Add(()=>{
					pourDough.Next();
				})
				.PlaySE("Pavilion01/Prepare/SE_pour_dough")
				.Wait( 0.25f )
				.Add(()=>{
					pourDough.Next();
				})
				.Wait( 0.25f )
				.Add(()=>{
					pan.dough.Spread();
				})
				.PlayVoice("Pavilion01/Prepare/VO_cheer_pour_01")
				.Wait( 1f )
				.Add(()=>{
					pan.dough.Fill();
				})
				.Wait( 1.75f )
				.PlayVoice("Pavilion01/Prepare/VO_cheer_pour_02")
				.PlaySE("Pavilion01/Common/SE_succeed")
				.Add(()=>{
					Object.Destroy( pourBowl.gameObject );
					Object.Destroy( pourDough.gameObject );
				})
				.Wait( 1.25f )
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		/// <summary>
		/// Advances at once without building a sequence.
		/// </summary>
		public void PhasePourFinish(){
			RunNextPhase();
		}

		/// <summary>
		/// Creates the mittens through pan, so pan must still exist from PhasePourStart. Withdraw
		/// runs 1.5 s later, and the chain advances 2 s after that.
		/// </summary>
		public void PhaseFinish(){
			sequence
				.Init("PhaseFinish")
				.Add( ()=>{
					mittenLeft = pan.Instantiate<Mitten>();
					mittenLeft.armType = Mitten.ArmType.Left;
					mittenRight = pan.Instantiate<Mitten>();
					mittenRight.armType = Mitten.ArmType.Right;
				})
				.Wait(1.5f)
				.Add(()=>{
					pan.Withdraw();
				})
				.PlaySE("Pavilion01/Prepare/SE_withdraw")
				.Wait(2f)
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		/// <summary>
		/// Hands over to the Oven container through Root.ToggleContainer and never calls
		/// RunNextPhase, so this phase ends the chain.
		/// </summary>
		public void	PhaseTransition(){
			sequence
				.Init("PhaseTransition")
				.Add(()=>{
					Root.instance.ToggleContainer<Assemblies.Pavilion01.Oven.Container, Prepare.Container>();
				})
				.Run();
		}

		/// <summary>
		/// Each ResourceReady phase polls IsReadySpriteSheets until every listed sheet is ready and
		/// then advances; its Release partner unloads the same names and advances. The names must
		/// match within a pair for the release to unload what was awaited.
		/// </summary>
		public void PhaseCommonResourceReady(){
			sequence
				.Init("PhaseCommonResourceReady")
				.WaitForResult( ()=>{
					return ResourceLoader.instance.IsReadySpriteSheets(new string[]{
						"Pavilion01/Prepare/Parts01"
					});
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		public void PhaseCommonResourceRelease(){
			sequence
				.Init("PhaseCommonResourceRelease")
				.Add(()=>{
					ResourceLoader.instance.UnloadSpriteSheetByNames(new string[]{
						"Pavilion01/Prepare/Parts01"
					});
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		public void PhaseIngredientIconResourceReady(){
			sequence
				.Init("PhaseIngredientIconResourceReady")
				.WaitForResult( ()=>{
					return ResourceLoader.instance.IsReadySpriteSheets(new string[]{
						"Pavilion01/Prepare/Drop/Icon"
					});
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		public void PhaseIngredientIconResourceRelease(){
			sequence
				.Init("PhaseIngredientIconResourceRelease")
				.Add(()=>{
					ResourceLoader.instance.UnloadSpriteSheetByNames(new string[]{
						"Pavilion01/Prepare/Drop/Icon"
					});
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		public void PhaseBowlResourceReady(){
			sequence
				.Init("PhaseBowlResourceReady")
				.WaitForResult( ()=>{
					return ResourceLoader.instance.IsReadySpriteSheets(new string[]{
						"Pavilion01/Prepare/Bowl"
					});
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		public void PhaseBowlResourceRelease(){
			sequence
				.Init("PhaseBowlResourceRelease")
				.Add(()=>{
					ResourceLoader.instance.UnloadSpriteSheetByNames(new string[]{
						"Pavilion01/Prepare/Bowl"
					});
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		/// <summary>
		/// The pan sheet name comes from the cake model's pan, which must not change between Ready
		/// and Release. PhasePourResourceRelease names the same sheet, so releasing either pair
		/// unloads it.
		/// </summary>
		public void PhasePanResourceReady(){
			sequence
				.Init("PhasePanResourceReady")
				.WaitForResult( ()=>{
					return ResourceLoader.instance.IsReadySpriteSheets(new string[]{
						Models.Pavilion01.Cake.instance.pan.spriteSheetName,
						"Pavilion01/Prepare/Griddle"
					});
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		public void PhasePanResourceRelease(){
			sequence
				.Init("PhasePanResourceRelease")
				.Add(()=>{
					ResourceLoader.instance.UnloadSpriteSheetByNames(new string[]{
						Models.Pavilion01.Cake.instance.pan.spriteSheetName,
						"Pavilion01/Prepare/Griddle"
					});
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		/// <summary>
		/// Waits on the same Drop/Icon sheet as PhaseIngredientIconResourceReady, so a release
		/// through either pair unloads it for both.
		/// </summary>
		public void PhaseDescriptionResourceReady(){
			sequence
				.Init("PhaseDescriptionResourceReady")
				.WaitForResult( ()=>{
					return ResourceLoader.instance.IsReadySpriteSheets(new string[]{
						"Pavilion01/Prepare/Drop/Icon"
					});
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		public void PhaseDescriptionResourceRelease(){
			sequence
				.Init("PhaseDescriptionResourceRelease")
				.Add(()=>{
					ResourceLoader.instance.UnloadSpriteSheetByNames(new string[]{
						"Pavilion01/Prepare/Drop/Icon"
					});
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		/// <summary>
		/// The Put sheet depends on doughType, and the Moving sheet on isAllergy: MovingAllergy
		/// when true, MovingNormal otherwise.
		/// </summary>
		public void PhaseDropResourceReady(){
			sequence
				.Init("PhaseDropResourceReady")
				.WaitForResult( ()=>{
					return ResourceLoader.instance.IsReadySpriteSheets(new string[]{
						"Pavilion01/Prepare/Stir/{0}/Put".Sprintf(Models.Pavilion01.Cake.instance.doughType.ToString()),
						"Pavilion01/Prepare/Drop/Gripping",
						"Pavilion01/Prepare/Drop/Moving{0}".Sprintf( Models.Pavilion01.Cake.instance.isAllergy ? "Allergy" : "Normal" ),
						"Pavilion01/Prepare/Drop/Dropping"
					});
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		public void PhaseDropResourceRelease(){
			sequence
				.Init("PhaseDropResourceRelease")
				.Add(()=>{
					ResourceLoader.instance.UnloadSpriteSheetByNames(new string[]{
						"Pavilion01/Prepare/Stir/{0}/Put".Sprintf(Models.Pavilion01.Cake.instance.doughType.ToString()),
						"Pavilion01/Prepare/Drop/Gripping",
						"Pavilion01/Prepare/Drop/Moving{0}".Sprintf( Models.Pavilion01.Cake.instance.isAllergy ? "Allergy" : "Normal" ),
						"Pavilion01/Prepare/Drop/Dropping"
					});
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		/// <summary>
		/// Loads nothing and only advances; PhaseStirResourceRelease does the same.
		/// </summary>
		public void PhaseStirResourceReady(){
			RunNextPhase();
		}

		public void PhaseStirResourceRelease(){
			RunNextPhase();
		}

		/// <summary>
		/// The sheet index is bowlStir.phase + 1, padded to two digits, or 1 while bowlStir is
		/// null. With bowlStir.phase at 2, it waits on Mix/03.
		/// </summary>
		public void PhaseStirCurrentResourceReady(){
			sequence
				.Init("PhaseCurrentStirResourceReady")
				.WaitForResult( ()=>{
					return ResourceLoader.instance.IsReadySpriteSheets(new string[]{
						"Pavilion01/Prepare/Stir/{0}/Mix/{1:D2}".Sprintf( Models.Pavilion01.Cake.instance.doughType.ToString(), null != bowl.bowlStir ? bowl.bowlStir.phase + 1 : 1 )
					});
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		/// <summary>
		/// Uses bowlStir.phase without adding 1 and without a null check. So bowlStir must exist,
		/// and its phase must have gone up by one since the Ready call: Ready at phase 0 waits on
		/// Mix/01, and Release at phase 1 unloads Mix/01.
		/// </summary>
		public void PhaseStirCurrentResourceRelease(){
			sequence
				.Init("PhaseCurrentStirResourceRelease")
				.Add(()=>{
					ResourceLoader.instance.UnloadSpriteSheetByNames(new string[]{
						"Pavilion01/Prepare/Stir/{0}/Mix/{1:D2}".Sprintf( Models.Pavilion01.Cake.instance.doughType.ToString(), bowl.bowlStir.phase )
					});
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		public void PhaseTasteResourceReady(){
			sequence
				.Init("PhaseTasteResourceReady")
				.WaitForResult( ()=>{
					return ResourceLoader.instance.IsReadySpriteSheets(new string[]{
						"Pavilion01/Prepare/Taste"
					});
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		public void PhaseTasteResourceRelease(){
			sequence
				.Init("PhaseTasteResourceRelease")
				.Add(()=>{
					ResourceLoader.instance.UnloadSpriteSheetByNames(new string[]{
						"Pavilion01/Prepare/Taste"
					});
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		public void PhasePourResourceReady(){
			sequence
				.Init("PhasePourResourceReady")
				.WaitForResult( ()=>{
					return ResourceLoader.instance.IsReadySpriteSheets(new string[]{
						"Pavilion01/Prepare/PourBowl",
						"Pavilion01/Prepare/PourDough",
						Models.Pavilion01.Cake.instance.pan.spriteSheetName
					});
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}

		public void PhasePourResourceRelease(){
			sequence
				.Init("PhasePourResourceRelease")
				.Add(()=>{
					ResourceLoader.instance.UnloadSpriteSheetByNames(new string[]{
						"Pavilion01/Prepare/PourBowl",
						"Pavilion01/Prepare/PourDough",
						Models.Pavilion01.Cake.instance.pan.spriteSheetName
					});
				})
				.Add(()=>{
					RunNextPhase();
				})
				.Run();
		}
		/// <summary>
		/// Activates the current icon without voicing it.
		/// </summary>
		public void ActivateCurrentIngredientIcon(){
			ActivateCurrentIngredientIcon( false );
		}
		/// <summary>
		/// Requires currentIconDropIndex to be a valid index into iconIngredientList, so PhaseDrop
		/// must have run at least once. The clip name matches the drop voices queued in Prepare.
		/// </summary>
		public void ActivateCurrentIngredientIcon( bool playVoice ){
			regionIcon.iconIngredientList[currentIconDropIndex].Activate();
			if( playVoice ){
				ResourceLoader.instance.PlayVoice("Pavilion01/Prepare/VO_drop_ingredient_{0}".Sprintf( regionIcon.iconIngredientList[currentIconDropIndex].ingredientType.ToString().ToLowerSnakeCase() ), true);
			}
		}
	}
}
