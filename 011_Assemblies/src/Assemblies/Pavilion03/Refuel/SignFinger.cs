/*
 * Hint finger on the refuel screen. Show sets it to 0.8 opacity and slides it from x 300 to x -700
 * at y -350 over 2 s, using a reusable named sequence. Hide stops that sequence, clears the
 * opacity and destroys the game object.
 */
using System.Collections;
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion03.Refuel
{
  public class SignFinger : Image, IAssemblySprite
  {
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
	  sequence.InitOrLoad("ShowFingerSign", true)
		.Add(
		  () => {
			alpha = .8f;
		  }
		)
		.MoveWithWait(
		  assembly: this,
		  from: new UnityEngine.Vector3(300f, -350f, 0),
		  to: new UnityEngine.Vector3(-700f, -350f, 0),
		  duration: 2f,
		  easeType: EaseType.easeOutQuad,
		  loopType: LoopType.none
		 )
		 .Run();
	}

	public void Hide()
	{
	  if(sequence.Exists("ShowFingerSign")){
		sequence.Load("ShowFingerSign", false).StopImmediately();
		alpha = 0;
	  }

	  // The object is destroyed even when no sequence was started, so this instance cannot be
	  // shown again after Hide.
	  UnityEngine.Object.Destroy(gameObject);
	}
  }
}
