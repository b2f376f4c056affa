/*
 * Screen where the player picks the fuel nozzle that matches the order. Prepare queues its sounds
 * and images. Perform builds the background, three indexed nozzles, a finger hint, a balloon and a
 * pause button, and it registers the Escape key. OnPerform plays the intro and then enables taps.
 * Nozzles report taps to Selected, which rejects a wrong choice with a sound. On the right choice
 * it moves that nozzle away and switches to the refuel container.
 */
using System.Collections;
using Assemblies.Pavilion03.Common;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using Models.Pavilion03;
using UnityEngine;

namespace Assemblies.Pavilion03.SelectFuelNozzle
{
  public class Container : ZennoVik.Assemblies.Core.Container
  {
	/*** constants ***/
	public const string RESOURCE_PREFIX = "Pavilion03/SelectFuelNozzle/";

	/*** variables ***/
	private static Container _instance = null;
	/// <summary>
	/// One slot per nozzle, sized from FuelNozzle.Amount in Prepare and filled in Perform.
	/// </summary>
	private FuelNozzle[] fuelNozzles;
	private SignFinger signFinger;
	private Balloon balloon;
	/// <summary>
	/// This starts as true, so taps are ignored until the intro sequence calls Activate.
	/// </summary>
	private bool disabled = true; // タップを抑止する.

	/***********************************************************************/
	/*                                                                     */
	/*  Instance methods                                                   */
	/*                                                                     */
	/***********************************************************************/
	public static Container instance
	{
	  get{ return _instance; }
	}

	public override void Awake()
	{
	  _instance = this;
	}

	private void PrepareResources()
	{
	  // Audio / SE.
	  AddPrepareAudioItem(Root.COMMON_RESOURCE_PREFIX+"SE_OK");
	  AddPrepareAudioItem(Root.COMMON_RESOURCE_PREFIX+"SE_NG");

	  // Audio / VOICE.
	  AddPrepareAudioItem(RESOURCE_PREFIX+"VO_lets_fuel");
	  AddPrepareAudioItem(RESOURCE_PREFIX+"VO_lets_select_fuel_nozzle");

	  // RawImage.
	  AddPrepareRawImage(RESOURCE_PREFIX+"background");

	  // SpriteSheet.
	  AddPrepareSpriteSheet(Root.COMMON_RESOURCE_PREFIX+"Parts01");
	  AddPrepareSpriteSheet(RESOURCE_PREFIX+"Parts01");
	}

	public override void Prepare()
	{
	  PrepareResources();

	  base.Prepare();

	  onPrepareDelegateList.Add(
		() => {
		  fuelNozzles = new FuelNozzle[FuelNozzle.Amount];
		  
		  return true;
		}
	  );

	  didPerformDelegateList.Add(OnPerform);
	}

	public override IEnumerator Perform()
	{
	  yield return StartCoroutine(base.Perform());

	  // ESCボタン.
	  Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);

	  // Load Background.
	  Instantiate<Background>();

	  // Load FuelNozzles.
	  for(var a = 0; a < fuelNozzles.Length; a++){
		fuelNozzles[a] = Instantiate<FuelNozzle>();
		// The index is set right after creation, because each nozzle's prepare step waits for it
		// to choose its image and position.
		fuelNozzles[a].index = a;
	  }

	  // 指を指すサイン.
	  signFinger = Instantiate<SignFinger>();

	  // Load balloon.
	  balloon = Instantiate<Balloon>();

	  // Pauseボタン.
	  Instantiate<ButtonPause>();
	}

	private void OnPerform()
	{
	  // Timing: the balloon shows at once and the first voice plays after 1 s. After that voice
	  // ends, a 0.5 s pause passes before the second voice. The finger appears without waiting for
	  // the second voice and starts moving 0.5 s later, which is also when taps are enabled.
	  sequence.Init("ShowSelectFuelNozzleScreen", false)
		.Add(
		  () => {
			balloon.Show();
		  }
		)
		.Wait(1)
		.PlayVoice(RESOURCE_PREFIX+"VO_lets_fuel")
		.WaitForFinishPlayVoice()
		.Wait(.5f)
		.PlayVoice(RESOURCE_PREFIX+"VO_lets_select_fuel_nozzle")
		.Add(
		  () => {
			signFinger.Show();
		  }
		)
		.Wait(.5f)
		.Add(
		  () => {
			signFinger.Move();

			Activate();
		  }
		)
		.Run();
	}

	/***********************************************************************/
	/*                                                                     */
	/*  Private methods                                                    */
	/*                                                                     */
	/***********************************************************************/
	public void Selected(int index)
	{
	  if(disabled) return;

	  // The nozzle index must equal the ordered type's integer value. A wrong nozzle only plays
	  // the error sound and leaves taps enabled.
	  if(index != (int)GameData.instance.orderType){
		ResourceLoader.instance.PlaySE(Root.COMMON_RESOURCE_PREFIX + "SE_NG");
		
		return;
	  }

	  sequence.Init("SelectedFuelNozzle", false)
		.Add(
		  () => {
			// Taps are disabled first, so no nozzle can be chosen again during the 3 s before the
			// screen switches.
			Deactivate();
			signFinger.Hide();
		  }
		)
		.PlaySE(Root.COMMON_RESOURCE_PREFIX + "SE_OK")
		.Add(
		  () => {
			fuelNozzles[index].Move();
		  }
		)
		.Wait(3)
		.Add(
		  () => {
			Root.instance.ToggleContainer<Assemblies.Pavilion03.Refuel.Container, Container>();
		  }
		)
		.Run();
	}

	private void Activate()
	{
	  disabled = false;
	}

	private void Deactivate()
	{
	  disabled = true;
	}
  }
}
