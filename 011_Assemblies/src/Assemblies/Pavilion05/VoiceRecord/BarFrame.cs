/*
 * The frame of a progress bar shown in an info window. Perform adds a mask and, for Rec or Play, a
 * bar inside that mask. The bar drives the mask's width.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities.AssetBundle;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class BarFrame : Image, IAssemblySprite
	{
		public InfoWindow.Type type = InfoWindow.Type.None;

		//---------------- Prepare ---------------
	
		public BarFrame ()
		{
		}
	
		public override void Prepare ()
		{
			base.Prepare ();
		
			onPrepareDelegateList.Add (delegate () {
				// Returns false until the creator assigns type; the default None keeps this
				// delegate at false.
				if (type == InfoWindow.Type.None) {
					return false;
				}
			
				return true;
			});
		}
	
		//---------------- Perform ---------------
	
		public override IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());

			BarMask mask = Instantiate<BarMask> ();
		
			// Delete, and any other type, creates only the empty mask with no bar.
			switch (type) {
			case InfoWindow.Type.Rec:
				{
					BarRec barRec = mask.Instantiate<BarRec> ();
					// The bar's own prepare delegate returns false while parent is null, and its
					// tween resizes this mask, so parent must be set here.
					barRec.parent = mask;
				}
				break;
			
			case InfoWindow.Type.Play:
				{
					BarPlay barPlay = mask.Instantiate<BarPlay> ();
					barPlay.parent = mask;
				}
				break;
			
			case InfoWindow.Type.Delete:
				break;
			}
		}
	}
}
