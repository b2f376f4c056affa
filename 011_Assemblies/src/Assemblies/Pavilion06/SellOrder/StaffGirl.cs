/*
 * Runs the guide's opening before play. She reads the order line with timed mouth flaps, hides the
 * mouth and asks Container to show the tutorial. After the two rule lines she starts the game
 * through Container.instance.GameStart and destroys herself. Everything runs as one sequence, so
 * each step waits for the ones before it.
 */
using System.Collections.Generic;
using UnityEngine;
using ZennoVik;
using ZennoVik.UI;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Debugs;
using ZennoVik.Libraries;
using ZennoVik.Managers;
using ZennoVik.Models;
using ZennoVik.Configs;
using ZennoVik.Behaviours;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using Entity = Models.Pavilion06.Entity;

namespace Assemblies.Pavilion06.SellOrder
{
	public class StaffGirl : Image, IAssemblySprite
	{
		// ========== 初期化系 ==========
		// イニシャライザ
		public StaffGirl()
		{

		}



		// プレハブによってコールされる関数
		public override void Prepare()
		{
			base.Prepare();


			onPrepareDelegateList.Add(delegate(){
                return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

            var mouth = this.Instantiate<StaffGirlMouth>();

            // Each Open keeps the mouth visible a little shorter than the wait after it, e.g. 0.4
            // s open in a 0.5 s gap, so it closes between flaps.
            sequence.InitOrLoad("Tutorial").
                Wait(1.0f).
                PlayVoice("Pavilion06/SellOrder/VO_mc_service_order").
                Add   (delegate(){mouth.Open(0.4f);}).
                Wait(0.5f).
                Add   (delegate(){mouth.Open(0.4f);}).
                Wait(1.5f).
                Add   (delegate(){mouth.Open(0.1f);}).
                Wait(0.2f).
                Add   (delegate(){mouth.Open(0.65f);}).
                Wait(0.7f).
                Add   (delegate(){mouth.Open(0.4f);}).
                Wait(0.5f).
                Add   (delegate(){mouth.Open(0.5f);}).
                WaitForFinishPlayVoice().
                Add (delegate(){
                    mouth.Hide();
                }).
                Wait(1.0f).
                Add (delegate(){
                    // The rules panel appears one second after the mouth hides. Each rule voice
                    // waits one second, waits for the voice to finish, then waits one more second.
                    Container.instance.ShowTutorial();
                }).
                Wait(1.0f).
                PlayVoice("Pavilion06/SellOrder/VO_mc_service_rule01").
                Wait(1.0f).
                WaitForFinishPlayVoice().
                Wait(1.0f).
                PlayVoice("Pavilion06/SellOrder/VO_mc_service_rule02").
                Wait(1.0f).
                WaitForFinishPlayVoice().
                Wait(1.0f).
                Add (delegate(){
                    // The game starts and the guide is removed in the same step, after the second
                    // rule voice and a one-second pause.
                    Container.instance.GameStart();
                    Destroy(this.gameObject);
                }).
                Run();
		}
	}
}
