/*
 * Girl character on the title screen. In prepare, its image name is built by formatting the SEASON
 * value into "character_girl_{0}". After the base performance it slides to x = 750 over 0.5 s with
 * easeOutSine, mirroring CharacterBoy's -750.
 */
using UnityEngine;
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Behaviours;


namespace Assemblies.Pavilion01.Title
{
    public class CharacterGirl : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public CharacterGirl()
		{
		}
		public override void
		Prepare()
		{
			base.Prepare();

			this.onPrepareDelegateList.Add(
				() =>
				{
					// 女の子　季節用テキスチャの読み込み
                    this.imageName = "character_girl_{0}".Sprintf(Models.Pavilion01.Pavilion01.SEASON);
                    
					return true;
				}
			);
		}
		public override IEnumerator
		Perform()
		{
			yield return StartCoroutine(base.Perform());

			this.MoveToX(750, 0.5f, EaseType.easeOutSine);
		}
    }
}
