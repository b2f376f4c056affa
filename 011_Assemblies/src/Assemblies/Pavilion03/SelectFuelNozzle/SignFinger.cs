/*
 * Finger hint on the nozzle selection screen. Show fades it in over 0.5 s. Move places it in turn
 * at x -650, 5 and 660, the three nozzle positions, pausing 1 s at each. Hide stops that sequence
 * and sets the opacity to 0.
 */
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Tweens;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion03.SelectFuelNozzle
{
  public class SignFinger : Image, IAssemblySprite
  {
	/*** override methods ***/
	public override void Prepare()
	{
	  base.Prepare();

	  onPrepareDelegateList.Add(
		() => {
		  return true;
		}
	  );
	}

	public override IEnumerator Perform()
	{
	  yield return StartCoroutine(base.Perform());
	}

	/***********************************************************************/
	/*                                                                     */
	/*  Public methods                                                     */
	/*                                                                     */
	/***********************************************************************/
	public void Show()
	{
	  FadeIn(.5f, ZennoVik.Tweens.EaseType.easeInOutSine, ZennoVik.Tweens.LoopType.none);
	}

	public void Move()
	{
	  // Each move has zero duration, so the finger jumps rather than slides, and the easing has no
	  // visible effect.
	  sequence.Init("MoveFingerSign", true)
		.MoveToXWithWait(
		  assembly: this,
		  x: -650,
		  duration: 0,
		  easeType: ZennoVik.Tweens.EaseType.easeOutSine,
		  loopType: ZennoVik.Tweens.LoopType.none
		 )
		.Wait(1)
		.MoveToXWithWait(
		  assembly: this,
		  x: 5,
		  duration: 0,
		  easeType: ZennoVik.Tweens.EaseType.easeOutSine,
		  loopType: ZennoVik.Tweens.LoopType.none
		 )
		.Wait(1)
		.MoveToXWithWait(
		  assembly: this,
		  x: 660,
		  duration: 0,
		  easeType: ZennoVik.Tweens.EaseType.easeOutSine,
		  loopType: ZennoVik.Tweens.LoopType.none
		 )
		.Wait(1)
		 .Run();
	}

	public void Hide()
	{
	  if(sequence.Exists("MoveFingerSign")){
		sequence.Load("MoveFingerSign", false).StopImmediately();
	  }

	  // Unlike the refuel screen's finger, this object is kept; only its opacity is cleared, even
	  // when no sequence existed.
	  alpha = 0;
	}
  }
}
