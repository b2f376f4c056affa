/*
 * Holds the three apron pieces: Perform slides the panel in to x = 125, creates the hat, cloth and
 * apron, gives each the same ApronArea and activates the cloth. The completion methods then run as
 * a chain: each destroys its finished piece and activates the next, until HatComplete slides the
 * panel 700 units left. They expect Perform to have run first and to be called once each, in
 * cloth, main, hat order, since each destroys the piece it refers to.
 */
using System.Collections;
using System.Collections.Generic;
using UniRx;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Networking;

using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using ZennoVik.Utilities.Debugs;
using ZennoVik.Behaviours;
using ZennoVik;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion06.Prepare {
	public class ApronPanel : Image, IAssemblySprite {
		public ApronArea parent;
		ApronHat hat;
		ApronCloth cloth;
		ApronMain apron;
		
		public override void Prepare () {
			base.Prepare();
			onPrepareDelegateList.Add(()=> {
				// The check returns false until parent is set; Perform hands that same ApronArea
				// to every piece.
				if (parent == null) return false;
				switch (Models.Pavilion06.MakeBurger.instance.chara) {
				case Models.Pavilion06.MakeBurger.Chara.Boy:
					spriteSheetName = "Pavilion06/Prepare/Parts02";
					break;
				case Models.Pavilion06.MakeBurger.Chara.Girl:
					spriteSheetName = "Pavilion06/Prepare/Parts02_girl";
					break;
				}
				return true;
			});
		}

		public override IEnumerator Perform () {
			yield return StartCoroutine(base.Perform());

			MoveToX(125f, 0.5f, EaseType.easeOutBack);

			hat = this.Instantiate<ApronHat>();
			hat.areaRoot = parent;
			cloth = this.Instantiate<ApronCloth>();
			cloth.areaRoot = parent;
			apron = this.Instantiate<ApronMain>();
			apron.areaRoot = parent;

			cloth.ProcessStart();
		}
		
		public void ClothComplete () {
			Destroy(cloth.gameObject);
			apron.ProcessStart();
		}
		
		public void MainComplete () {
			Destroy(apron.gameObject);
			hat.ProcessStart();
		}
		
		public void HatComplete () {
			Destroy(hat.gameObject);
			MoveByX(-700f, 0.5f, EaseType.easeInBack);
		}
	}
}
