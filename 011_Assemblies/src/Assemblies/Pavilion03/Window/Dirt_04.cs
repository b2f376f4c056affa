/*
 * Holds the fourth dirt piece. It counts drag points in the lower right third of the screen.
 * Counted points play the wipe sound if no sound effect is playing. At 30 points it reports to the
 * container, fades out over 0.5 s and destroys itself.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;
using ZennoVik.Libraries;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion03.Window
{
	public class Dirt_04 : Image,IAssemblySprite
	{
		private bool wiped;
		private int wipeAmount;
		public Dirt_04()
		{
		}

		#region implemented abstract members of Assembly

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(()=>{
				spriteSheetName = string.Format("Pavilion03/Window/Dirts{0:D2}",Container.instance.dirtTypeIndex);
				// Variant 3 gives the image "dirt_03_04" from the sheet
				// "Pavilion03/Window/Dirts03".
				imageName = string.Format("dirt_{0:D2}_04",Container.instance.dirtTypeIndex);
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
		#endregion

		public void Wipe(Vector2 position)
		{
			if(wiped){
				return;
			}
			// The left bound is w/3*2 - w/2 = w/6. With w = 1200, x is counted from 200 to 600,
			// and y must lie in (-h/2, 0). It meets Dirt_05's band at 200 without overlapping it.
			if(Root.instance.screenDimension.x/3*2 - Root.instance.screenDimension.x / 2 < position.x && position.x < Root.instance.screenDimension.x / 2
				&& -Root.instance.screenDimension.y / 2 < position.y && position.y < 0){
				wipeAmount++;
				
				if(ResourceLoader.instance.IsPlayingSE() == false){
					ResourceLoader.instance.PlaySE(Container.RESOURCE_PREFIX + "SE_wipe");
				}
				// Each drag event inside the area adds one to the count.
				if(30 <= wipeAmount){
					sequence
						.Init("WipedDirt_04",false,-1)
						.Add(()=>{
							wiped = true;
							Container.instance.Wiped();
						})
						.FadeOutWithWait(this,0.5f,EaseType.easeInOutSine)
						.Add(()=>{
							Destroy(gameObject);
						})
						.Run();
				}
			}
		}
	}
}
