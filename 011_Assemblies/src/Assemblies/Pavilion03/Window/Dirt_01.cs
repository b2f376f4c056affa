/*
 * Holds the first dirt piece. Its image comes from the chosen variant's Dirts sheet. It counts
 * drag points inside the upper-left quarter of the screen and plays the wipe sound when no sound
 * effect is playing. At 30 counted points it reports to the container, fades out over 0.5 s and
 * destroys itself.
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
	public class Dirt_01 : Image,IAssemblySprite
	{
		private bool wiped;
		private int wipeAmount;
		public Dirt_01()
		{
		}

		#region implemented abstract members of Assembly

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(()=>{
				// Variant 3 gives the sheet "Pavilion03/Window/Dirts03" and the image
				// "dirt_03_01". The window container's instance must already be set.
				spriteSheetName = string.Format("Pavilion03/Window/Dirts{0:D2}",Container.instance.dirtTypeIndex);
				imageName = string.Format("dirt_{0:D2}_01",Container.instance.dirtTypeIndex);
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
			// X must lie in (-w/2, 0) and Y in (0, h/2), with the origin at the screen centre. The
			// bounds are exclusive, so points exactly on the centre lines are not counted.
			if(-Root.instance.screenDimension.x / 2 < position.x && position.x < 0
				&& 0 < position.y && position.y < Root.instance.screenDimension.y / 2){
				wipeAmount++;
				if(ResourceLoader.instance.IsPlayingSE() == false){
					ResourceLoader.instance.PlaySE(Container.RESOURCE_PREFIX + "SE_wipe");
				}
				// The threshold counts drag events, not distance, so faster event rates clean
				// sooner.
				if(30 <= wipeAmount){
					sequence
						.Init("WipedDirt_01",false,-1)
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
