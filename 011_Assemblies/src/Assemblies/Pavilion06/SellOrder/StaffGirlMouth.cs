/*
 * Open-mouth overlay for the guide, shown through alpha. Open makes it visible and schedules a
 * Close sequence to hide it after the given time, and Hide hides it at once.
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
	public class StaffGirlMouth : Image, IAssemblySprite
	{
		// ========== 初期化系 ==========
		// イニシャライザ
		public StaffGirlMouth()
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
		}



        public void Open(float openTime)
        {
            // A running Close from an earlier Open is stopped first, so it cannot hide the mouth
            // partway through the new open time.
            if (sequence.Exists("Close"))
            {
                sequence.Load("Close").StopImmediately();
            }

            // Visible now; the Close sequence sets alpha back to 0 after openTime seconds.
            this.alpha = 1;
            sequence.InitOrLoad("Close").
                Wait(openTime).
                Add (delegate(){
                    this.alpha = 0;
                }).
                Run();
        }

        public void Hide()
        {
            this.alpha = 0;
        }
	}
}
