/*
 * The grill screen. It registers the screen's audio, raw image and sprite sheets, builds the meat,
 * gauge, slider, finger and pause children in Perform, and then drives a step-by-step grilling
 * flow. Every call to ShowGrillAnimation moves currentProcess forward by one and runs that step's
 * timed sequence on the children. The final step hands over to the Topping container. The static
 * instance lets MeatPanel read the current step.
 */
namespace Assemblies.Pavilion02.Grill
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		public const string RESOURCE_PREFIX = "Pavilion02/Grill/";

		public enum Process
		{
			/// <summary>
			/// Starting at −1 means the first increment lands on Meat_01, which is 0. The indexes 0
			/// to 3 of the meat steps also match MeatPanel's meats array.
			/// </summary>
			Unknown = -1,
			Meat_01,
			Meat_02,
			Meat_03,
			Meat_04,
			Finish
		}

		public Process currentProcess {
			get {
				return _currentProcess;
			}
			set {
				if (_currentProcess != value) {
					_currentProcess = value;
				}
			}
		}

		Process _currentProcess = Process.Unknown;

		static Container _instance = null;

		public static Container instance {
			get { 
				return _instance;
			}
		}

		/// <summary>
		/// The singleton is set here rather than in Prepare, so instance exists before any child
		/// reads it. A newer Container replaces the older one.
		/// </summary>
		public override void Awake ()
		{
			_instance = this;
		}

		private void PrepareResources ()
		{
			AddPrepareAudioItem (RESOURCE_PREFIX + "SE_42_burn");
			AddPrepareAudioItem (RESOURCE_PREFIX + "SE_47_turn");

			AddPrepareAudioItem (RESOURCE_PREFIX + "VO_41_cook4");
			AddPrepareAudioItem (RESOURCE_PREFIX + "VO_44_fight12");
			AddPrepareAudioItem (RESOURCE_PREFIX + "VO_46_fight13");
			AddPrepareAudioItem (RESOURCE_PREFIX + "VO_50_fight14");
			AddPrepareAudioItem (RESOURCE_PREFIX + "VO_52_fight15");

			AddPrepareRawImage (RESOURCE_PREFIX + "background");
			AddPrepareSpriteSheet ("Pavilion02/Common/Parts01");
			AddPrepareSpriteSheet (RESOURCE_PREFIX + "Parts01");
			AddPrepareSpriteSheet (RESOURCE_PREFIX + "Smoke");

		}

		public override void Prepare()
		{
			// Resources are registered before base.Prepare runs.
			PrepareResources ();

			base.Prepare();

			onPrepareDelegateList.Add (() => {
				return true;
			});

			// OnPerform runs after Perform and starts the first grilling step.
			didPerformDelegateList.Add (new ZennoVik.Assemblies.Base.DidObserveTriggerDelegate(OnPerform));
		}

		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());

			// Escape asks to go back to the title screen.
			Root.instance.keyEventManager.RegisterKeyUpEventHandler (this, UnityEngine.KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);

			this.Instantiate<Background> ();
			this.Instantiate<BackgroundNote> ();
			meatPanel = this.Instantiate<MeatPanel> ();
			fireGaugePanel = this.Instantiate<FireGaugePanel> ();
			thermalPowerSliderPanel = this.Instantiate<ThermalPowerSliderPanel> ();
			signFinger = this.Instantiate<SignFinger> ();
			this.Instantiate<Assemblies.Pavilion02.Common.ButtonPause> ();

		}

		/// <summary>
		/// Waits 1.0, plays the cooking voice, and only then enters Meat_01.
		/// </summary>
		private void OnPerform ()
		{
			sequence
				.Init ("ShowGrillScreen")
				.Wait (1.0f)
				.PlayVoice (RESOURCE_PREFIX + "VO_41_cook4")
				.Add (() => {
					ShowGrillAnimation ();
				})
				.Run ();
		}

		/// <summary>
		/// These fields are null until Perform assigns them, so ShowGrillAnimation must not run
		/// earlier.
		/// </summary>
		MeatPanel meatPanel;
		FireGaugePanel fireGaugePanel;
		ThermalPowerSliderPanel thermalPowerSliderPanel;
		SignFinger signFinger;

		public void ShowGrillAnimation ()
		{
			// A cast with no bounds check. Finish (4) plus one gives 5, which matches no case and
			// falls to default, so extra calls do nothing.
			currentProcess = (Process)((int)currentProcess + 1);

			switch (currentProcess) {
			case Process.Meat_01:
				thermalPowerSliderPanel.Show ();
				meatPanel.ShowMeat ();
				break;
			case Process.Meat_02:
				// It plays the burn sound, pauses the slider, fades in the second meat and starts
				// the gauge's 7.0 tween. After 3.0 a voice plays, and after a further 4.0 the
				// sound stops and a second voice plays. Only then are the finger and turner shown;
				// Meat_03 comes from the next call.
				sequence
					.InitOrLoad ("GrillMeat_02")
					.Add (() => {
						ZennoVik.Libraries.ResourceLoader.instance.PlaySE (Assemblies.Pavilion02.Grill.Container.RESOURCE_PREFIX + "SE_42_burn");
						thermalPowerSliderPanel.Pause ();
						meatPanel.ShowMeat ();
						fireGaugePanel.Increase ();
					})
					.Wait (3.0f)
					.PlayVoice (RESOURCE_PREFIX + "VO_44_fight12")
					.Wait (4.0f)
					.Add (() => {
						ZennoVik.Libraries.ResourceLoader.instance.StopSE ();
					})
					.PlayVoice (RESOURCE_PREFIX + "VO_46_fight13")
					.Add (() => {
						signFinger.Show ();
						meatPanel.PrepareTurner ();
					})
					.Run ();

				break;
			case Process.Meat_03:
				// The 0.5 wait matches Meat.Reverse's 0.5 rotation, so the next meat appears after
				// the flip.
				sequence
					.InitOrLoad ("GrillMeat_03")
					.PlaySE (RESOURCE_PREFIX + "SE_47_turn")
					.Add (() => {
						signFinger.Hide ();
						meatPanel.ReverseMeat ();
					})
					.Wait (0.5f)
					.Add (() => {
						meatPanel.ShowMeat ();
						thermalPowerSliderPanel.Show ();

					})
					.Run ();
				break;
			case Process.Meat_04:
				// This mirrors Meat_02 with the later voices. The meat-panel step widens the oil
				// and swaps to the large bubbles.
				sequence
					.InitOrLoad ("GrillMeat_04")
					.PlaySE (RESOURCE_PREFIX + "SE_42_burn")
					.Add (() => {
						thermalPowerSliderPanel.Pause ();
						meatPanel.ShowMeat ();
						fireGaugePanel.Increase ();
					})
					.Wait (3.0f)
					.PlayVoice (RESOURCE_PREFIX + "VO_50_fight14")
					.Wait (4.0f)
					.Add (() => {
						ZennoVik.Libraries.ResourceLoader.instance.StopSE ();
					})
					.PlayVoice (RESOURCE_PREFIX + "VO_52_fight15")
					.Add (() => {
						signFinger.Show ();
						meatPanel.PrepareTurner ();
					})
					.Run ();
				break;
			case Process.Finish:
				sequence
					.Init ("FinishGrill")
					.AddWithWait (() => {
						signFinger.Hide ();
						meatPanel.TakeMeat ();
						return 3.0f;
					})
					.Add (() => {
						Root.instance.ToggleContainer<Assemblies.Pavilion02.Topping.Container, Container> ();
					})
					.Run ();
				break;
			default:
				break;

			}

		}
	}
}
