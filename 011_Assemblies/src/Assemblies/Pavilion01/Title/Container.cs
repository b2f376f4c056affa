/*
 * Title screen container. Prepare queues its audio, sprite sheet and raw image, then registers
 * Escape to DoBack. Perform starts the BGM and a timed Title sequence that builds the background
 * and app link, plays the voice, and then reveals the logo, characters and buttons in turn. The
 * static instance is set in Awake so that the title parts can reach nowToggle and DoBack.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using ZennoVik.UI.CommonLinks;

namespace Assemblies.Pavilion01.Title
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		public AppLinkSpinner spinner
		{
			get { return this._spinner; }
		}
		public bool nowToggle
		{
			get { return this._nowToggle; }
			set { this._nowToggle = value; }
		}
		public static Container instance
		{
			get { return Container._instance; }
		}
		private AppLinkSpinner _spinner;
		/// <summary>
		/// ButtonStart sets this flag when the shop transition begins. ButtonForParent reads it to
		/// ignore taps.
		/// </summary>
		private bool _nowToggle = false;
		private static Container _instance = null;
		private AppLink appLinkGcc;

		public Container()
		{
		}
		public override void
		Awake()
		{
			// The instance is set in Awake, before Perform creates the buttons that read
			// Container.instance.
			Container._instance = this;
		}
		public override void
		Prepare()
		{
			this.AddPrepareAudioItem("Pavilion01/Title/BGM_title");
			this.AddPrepareAudioItem("Pavilion01/Title/VO_title");
			this.AddPrepareSpriteSheet("Pavilion01/Title/Parts01");
			this.AddPrepareRawImage("Pavilion01/Title/background");

			base.Prepare();

			this.onPrepareDelegateList.Add(
				() =>
				{
					Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, DoBack);
					return true;
				}
			);
		}
		public override IEnumerator
		Perform()
		{
			yield return StartCoroutine(base.Perform());
			
			ResourceLoader.instance.PlayBGM("Pavilion01/Title/BGM_title", false, 0f, 0.5f);

			this._spinner = this.Instantiate<AppLinkSpinner>();

			// Counting only the Wait calls: background and app link appear at 0 s, the voice and
			// Logo01 at 1 s, the characters at 3 s, the back and parent buttons at 4 s, and the
			// start button at 4.35 s. The empty step only contributes its 1 s gap.
			this.sequence.Init("Title", false).Add(
				() =>
				{
					this.Instantiate<Background>();
					this.appLinkGcc = this.Instantiate<AppLink>();
					this.performed = true;
				}
			).Wait(1.0f).PlayVoice("Pavilion01/Title/VO_title").Add(
				() =>
				{
					this.Instantiate<Logo01>();
				}
			).Wait(1.0f).Add(
				() =>
				{
				}
			).Wait(1.0f).Add(
				() =>
				{
					this.Instantiate<CharacterBoy>();
					this.Instantiate<CharacterGirl>();
				}
			).Wait(1).Add(
				() =>
				{
					this.Instantiate<ButtonBack>();
					this.Instantiate<ButtonForParent>();
				}
			).Wait(0.35f).Add(
				() =>
				{
					this.Instantiate<ButtonStart>();
				}
			).WaitForResult(() => { return this.appLinkGcc.loadState != AppLink.LoadState.Loadind; }).Add(
				() =>
				{
					// The sequence reaches this step only after the app link has left its loading
					// state. CatchText is added only when that load failed.
					if (this.appLinkGcc.loadState == AppLink.LoadState.Failure)
					{
						this.Instantiate<CatchText>();
					}
				}
			).Run();
		}
		/// <summary>
		/// DoBack logs an analytics event and returns the result of PerformBackToMainScene. It
		/// serves as the Escape key handler and is also called directly by ButtonBack.
		/// </summary>
		public bool
		DoBack()
		{
			FlurryManager.logEvent("Action:Tap:Pavilion01:Title:Back");
			return Root.instance.PerformBackToMainScene();
		}
	}
}
