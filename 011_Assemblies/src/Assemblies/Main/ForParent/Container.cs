/*
 * Single-instance container for the parent screen. Awake records the instance so child buttons can
 * reach it. Prepare binds the Escape key to hiding and queues OnPerform, and Perform creates the
 * Background that OnPerform slides in. Hide slides the background away, waits 0.5 seconds, then
 * asks Root to hide this container.
 */
using System.Collections;
using Assemblies.Main.Common;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Common.Firebase;
using ZennoVik.Common.Navigation;
using ZennoVik.Libraries;
using ZennoVik.Models;
using ZennoVik.Utilities;
using UnityEngine;

namespace Assemblies.Main.ForParent
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		private Background background;

		/// <summary>
		/// Holds the last Container to run Awake; null before that.
		/// </summary>
		private static Container _instance = null;

		public Container()
		{
		}

		public static Container instance
		{
			get { return _instance; }
		}

		public override void Awake()
		{
			_instance = this;
		}

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate
			{
				Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, DoHide);
				return true;
			});
			// OnPerform calls background.Show, and background is only set in Perform.
			didPerformDelegateList.Add(OnPerform);
		}

		public override IEnumerator Perform()
		{
			yield return base.StartCoroutine(base.Perform());
			background = this.Instantiate<Background>();
		}

		private void OnPerform()
		{
			this.sequence.Init("ShowParentScreen", false, -1).Add(delegate
			{
				background.Show();
			}).Run();
		}

		public void Hide()
		{
			// The 0.5 second wait matches Background.Hide's tween, so the container is removed
			// only after the slide ends.
			this.sequence.InitOrLoad("HideParentScreen", false, -1).Add(delegate
			{
				background.Hide();
			}).Wait(0.5f).Add(delegate
			{
				Root.instance.HideContainer<Container>();
			}).Run();
		}

		/// <summary>
		/// Adapts Hide to the key handler's bool-returning form and always returns true.
		/// </summary>
		private bool DoHide()
		{
			Hide();
			return true;
		}
	}
}
