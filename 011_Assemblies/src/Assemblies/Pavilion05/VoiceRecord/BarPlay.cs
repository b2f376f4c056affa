/*
 * A playback progress bar that controls the width of its parent mask. A sequence waits until audio
 * is playing and then tweens the mask's width over the playing length. After that it waits for
 * playback to stop.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class BarPlay : Image, IAssemblySprite
	{
		public BarMask parent;
		
		//---------------- Prepare ---------------

		public BarPlay ()
		{
		}
	
		public override void Prepare ()
		{
			base.Prepare ();
		
			onPrepareDelegateList.Add (delegate () {
				// Returns false while parent is unset, because every step below writes to
				// parent.rect.
				if (parent == null) {
					return false;
				}
			
				return true;
			});
		}
	
		//---------------- Perform ---------------
	
		public override IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());
			
			// The first condition also resets the bar each time it is checked. It removes any
			// running iTween, hides the bar and shrinks the mask to zero width, then reports
			// whether audio has started.
			sequence.InitOrLoad ("Init", true, -1)
				.WaitForResult(delegate(){
					
					if(GetComponentInChildren<iTween>() != null){
						gameObject.RemoveComponent<iTween>();
					}
					
					alpha = 0.0f;
					
					parent.rect.sizeDelta = new Vector2(0.0f, rect.sizeDelta.y);
					
					return Root.instance.isPlayingAudio; 
				})
				.Add(delegate(){
					
					alpha = 1.0f;
					
					Tween (
						Root.instance.playingAudioLength, 
						delegate(float value) {
							// The mask's width is the tween value times this bar's width; for
							// example, a value of 0.5 on a 400-unit bar gives a mask 200 wide.
							parent.rect.sizeDelta = new Vector2 (rect.sizeDelta.x * value, rect.sizeDelta.y);
						}, 
						false, 
						EaseType.linear, 
						LoopType.none
					);
				})
				.WaitForResult(delegate(){
					return !Root.instance.isPlayingAudio; 
				})
				.Run();
		}
	}
}
