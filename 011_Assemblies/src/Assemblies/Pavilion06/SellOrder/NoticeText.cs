/*
 * Draws the notice image for its parent Notice and, for GameStart, counts down from 3.
 * Notice.Perform assigns type and parent right after creating it. The countdown sets
 * parent.canStart when the start image appears and then removes the whole notice; GameEnd only
 * shows its image.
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
	public class NoticeText : Image, IAssemblySprite
	{
        public Notice     parent;
        public Notice.Type type = Notice.Type.Unknown;



		// ========== 初期化系 ==========
		// プレハブによってコールされる関数
		public override void Prepare()
		{
			base.Prepare();


			onPrepareDelegateList.Add(delegate(){
				// Both fields are assigned by Notice after creation; until then preparation
				// reports not ready.
				if ((parent == null) || (type == Notice.Type.Unknown))
                {
                    return false;
                }

                switch (type)
                {
                    case (Notice.Type.GameStart):
                    {
                        imageName = "play_count3";
                        break;
                    }
                    case (Notice.Type.GameEnd):
                    {
                        imageName = "play_end";
                        break;
                    }
                }

				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

            // GameEnd needs no timeline, so its play_end image stays as drawn.
            switch (type)
            {
                case (Notice.Type.GameStart):
                {
                    // Timeline from Perform: play_count3 until 2.5 s, play_count2 until 3.5 s and
                    // play_count1 until 4.5 s. Then play_start appears with canStart set, and the
                    // notice is destroyed at 5.0 s.
                    sequence.
                        InitOrLoad("Count").
                        Wait(2.5f).
                        Add (delegate(){
                            imageName = "play_count2";
                        }).
                        Wait(1.0f).
                        Add (delegate(){
                            imageName = "play_count1";
                        }).
                        Wait(1.0f).
                        Add (delegate(){
                            imageName = "play_start";
                            parent.canStart = true;
                        }).
                        Wait (0.5f).
                        Add (delegate(){
                            parent.Hide();
                        }).
                        Run();
    
                    break;
                }
            }
		}
	}
}
