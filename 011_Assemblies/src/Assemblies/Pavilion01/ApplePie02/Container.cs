/*
 * Runs the second apple pie scene as a singleton that its child parts call back into. Perform
 * counts one more bake and builds the parts. Dragging PutDough calls DoPutDough, which shows the
 * jam tool. Three jam steps through PutJam lead to PrepareDeco, which places the decoration
 * targets. The eleventh DoDeco call ends the scene and switches to the oven container.
 */
using ZennoVik.Assemblies.Core;
using Assemblies.Pavilion01.Common;
using ZennoVik.Extensions;
using ZennoVik.Libraries;
using System.Collections;
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;



namespace Assemblies.Pavilion01.ApplePie02
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		/// <summary>
		/// Set in Awake. Child parts reach the scene only through instance, so it must be set
		/// before any of their handlers run.
		/// </summary>
		private static Container _instance = null;

		private ImgFinger imgFinger;
		private Sponge sponge;
		private ItemPanel itemPanel;

		public Container (){}

		//ドラッグ中かどうか
		private bool _nowDragging = false;
		/// <summary>
		/// Set to true by ItemSender when a drag begins. Cleared by ItemTarget on a press or on a
		/// counted drop.
		/// </summary>
		public bool nowDragging {
			get {
				return _nowDragging;
			}
			set {
				_nowDragging = value;
			}
		}

		public static Container instance {
			get {
				return _instance;
			}
		}

		public override void Awake ()
		{
			_instance = this;
		}

		public override void Prepare()
		{
			AddPrepareAudioItem ("Pavilion01/applepie/VO_cheer_put_01");
			AddPrepareAudioItem ("Pavilion01/Processing/VO_spread_jam");
			AddPrepareAudioItem ("Pavilion01/applepie/VO_guide_order_apple");
			AddPrepareAudioItem ("Pavilion01/applepie/VO_guide_put_sponge");

			AddPrepareSpriteSheet ("Pavilion01/ApplePie/APDough_4");
			AddPrepareSpriteSheet ("Pavilion01/ApplePie/APBaking_2");
			AddPrepareSpriteSheet ("Pavilion01/ApplePie/APProcessing_1");
			AddPrepareSpriteSheet ("Pavilion01/ApplePie/APProcessing_2");
			AddPrepareSpriteSheet ("Pavilion01/Common/Parts01");

			AddPrepareRawImage ("Pavilion01/Common/background");

			base.Prepare ();

			onPrepareDelegateList.Add (delegate {
				Root.instance.keyEventManager.RegisterKeyUpEventHandler(this,KeyCode.Escape, Root.instance.confirmBackToTitle<Container>);

				return true;
			} );

		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform ());
			Models.Pavilion01.ApplePie.instance.bakeCount++;
			Instantiate<ButtonPause>().parent = this;
			Instantiate<Background>();
			Instantiate<Board>();
			imgFinger = Instantiate<ImgFinger>();
			sponge = Instantiate<Sponge>();
			Instantiate<PutDough>();
		}

		public void DoPutDough(){
			sponge.PutDough();
			Instantiate<IcnJam>();
			imgFinger.MoveUpAndDown();
		}

		public void PutJam(int state){
			sponge.PutJam(state);
			// Only the third jam step moves the scene on; steps 1 and 2 just update the sponge
			// image.
			if (state == 3) {
				PrepareDeco();
			}
		}

		private void PrepareDeco(){
			Destroy (imgFinger.gameObject);
			itemPanel = Instantiate<ItemPanel>();
			sponge.PrepareDeco ();
		}

		private int decoCount = 0;

		public void DoDeco(){
			decoCount++;
			// Eleven placed pieces finish the scene; each ItemTarget calls DoDeco at most once.
			if (decoCount == 11) {
				End ();
			}
		}

		private void End(){
			itemPanel.Remove ();

			// The panel slides out and the cheer voice plays. After three seconds the oven
			// container replaces this one.
			sequence.InitOrLoad("End")
				.PlayVoice("Pavilion01/applepie/VO_cheer_put_01")
				.Wait(3f)
				.Add(delegate {
					Root.instance.ToggleContainer<Assemblies.Pavilion01.Oven.Container,Container>();
				})
				.Run();
		}

	}

}
