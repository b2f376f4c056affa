/*
 * Runs the title screen. Prepare queues its audio, background and sprite sheet and binds Escape to
 * DoBack. Perform starts the title music and creates the child assemblies, keeping the four that
 * the intro needs. OnPerform is registered as a did-perform callback. It plays a timed reveal that
 * calls Show on each kept child in turn, so it depends on the fields that Perform fills. The
 * static instance is set in Awake.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Tweens;
using UnityEngine.EventSystems;
using ZennoVik.Components;
using Assemblies.Common.Achievement;
using ZennoVik.Managers;

namespace Assemblies.Pavilion03.Title
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{	
		/// <summary>
		/// Shared prefix for this screen's resource paths, joined to names such as "BGM_title".
		/// </summary>
		public const string RESOURCE_PREFIX = "Pavilion03/Title/";

		private LogoMain logoMain;
		private LogoSub logoSub;
		private Staff staff;
		private ButtonStart buttonStart;

		public Container()
		{
		}

		static private Container _instance = null;
		static public Container instance{
			get{
				return _instance;
			}
		}

		#region implemented abstract members of Container

		public override void Awake()
		{
			_instance = this;
		}

		void PrepareResources()
		{
			AddPrepareAudioItem(RESOURCE_PREFIX + "BGM_title");
			AddPrepareAudioItem(RESOURCE_PREFIX + "VO_title");
			AddPrepareAudioItem("Pavilion03/Common/SE_button");

			AddPrepareRawImage(RESOURCE_PREFIX + "background");
			AddPrepareSpriteSheet(RESOURCE_PREFIX + "Parts01");
		}

		public override void Prepare()
		{
			PrepareResources();
			base.Prepare();
			onPrepareDelegateList.Add(()=>{
				// The handler is keyed to this container, and DoBack's result is passed back to
				// the key event manager.
				Root.instance.keyEventManager.RegisterKeyUpEventHandler(this,KeyCode.Escape,DoBack);
				return true;
			});
			// Runs after Perform, once logoMain, logoSub, staff and buttonStart have been
			// assigned.
			didPerformDelegateList.Add(OnPerform);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			ResourceLoader.instance.PlayBGM(RESOURCE_PREFIX + "BGM_title");

			// The background and back button are not stored because nothing here refers to them
			// again.
			this.Instantiate<Background>();
			this.Instantiate<ButtonBack>();

			logoMain = this.Instantiate<LogoMain>();
			logoSub = this.Instantiate<LogoSub>();
			staff = this.Instantiate<Staff>();
			buttonStart = this.Instantiate<ButtonStart>();
		}

		void OnPerform()
		{
			// Timeline: 1 s, then the voice, then the main logo 1 s later, the sub logo after
			// another 1 s and the staff after another 1 s. The button fades in 0.5 s after the
			// staff, so at least 4.5 s of waits pass before it appears. It starts pumping 0.5 s
			// after that.
			sequence
				.Init("ShowTitleScreen",false,-1)
				.Wait(1)
				.PlayVoice(RESOURCE_PREFIX + "VO_title")
				.Wait(1)
				.Add(()=>{
					logoMain.Show();
				})
				.Wait(1)
				.Add(()=>{
					logoSub.Show();
				})
				.Wait(1)
				.Add(()=>{
					staff.Show();
				})
				.Wait(0.5f)
				.Add(()=>{
					buttonStart.Show();
				})
				.Wait(0.5f)
				.Add(()=>{
					buttonStart.Pump();
				})
				.Run();
		}
		#endregion


		public bool DoBack()
		{
			// Passes back whatever the root reports for the move back to the main scene.
			return Root.instance.PerformBackToMainScene();
		}
	}
}
