/*
 * Holds the second dirt piece, built like the first but counting drag points in the upper-right
 * quarter. Its image is taken from the chosen variant's sheet. After 30 counted points it reports
 * to the container, fades out over 0.5 s and destroys itself.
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
	public class Dirt_02 : Image,IAssemblySprite
	{
		private bool wiped;
		private int wipeAmount;
		public Dirt_02()
		{
		}

		#region implemented abstract members of Assembly

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(()=>{
				spriteSheetName = string.Format("Pavilion03/Window/Dirts{0:D2}",Container.instance.dirtTypeIndex);
				// Variant 1 gives the image "dirt_01_02" from the sheet
				// "Pavilion03/Window/Dirts01".
				imageName = string.Format("dirt_{0:D2}_02",Container.instance.dirtTypeIndex);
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
			// X must lie in (0, w/2) and Y in (0, h/2), with exclusive bounds. Points on either
			// centre line are not counted.
			if(0 < position.x && position.x < Root.instance.screenDimension.x / 2
				&& 0 < position.y && position.y < Root.instance.screenDimension.y / 2){
				wipeAmount++;
				if(ResourceLoader.instance.IsPlayingSE() == false){
					ResourceLoader.instance.PlaySE(Container.RESOURCE_PREFIX + "SE_wipe");
				}
				// Each drag event inside the area adds one, whatever distance it covers.
				if(30 <= wipeAmount){
					sequence
						.Init("WipedDirt_02",false,-1)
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
