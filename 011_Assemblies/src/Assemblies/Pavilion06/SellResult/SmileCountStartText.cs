/*
 * Intro caption whose whole life, from fade-in to self-destruction, runs as one sequence started
 * by Perform.
 */
using System.Collections;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Tweens;
namespace Assemblies.Pavilion06.SellResult
{
	public class SmileCountStartText : Image, IAssemblySprite {
	    public override void Prepare() {
	        base.Prepare();
	        onPrepareDelegateList.Add(delegate{
	            return true;
	        });
	    }
	
        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());

            // Fades in over 1 s, then waits 2 s and for the voice to finish, then squashes for 0.1
            // s. It then stretches while rising to y 2000 at the same time, because ScaleTo does
            // not wait. The object is destroyed only after the move ends.
            sequence.InitOrLoad("Init")
                .FadeInWithWait(this, 1, EaseType.linear)
                .Wait(2)
                .WaitForFinishPlayVoice()
                .ScaleToWithWait(this, new Vector3(1.25f,0.5f,1), 0.1f, EaseType.linear)
                .Wait(0.1f)
                .ScaleTo(this, new Vector3(0.5f,1.5f,1), 0.5f, EaseType.linear)
                .MoveToYWithWait(this, 2000, 1, EaseType.easeOutSine)
                .Add(delegate{
                Destroy(this.gameObject);
                })
                .Run();
	    }
	}
}
