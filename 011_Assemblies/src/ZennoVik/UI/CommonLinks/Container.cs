/*
 * Hosts the more-apps screen as a singleton: Perform builds the main panel, background, header and
 * close button, slides the container into place, then shows main; Escape slides it away and hides
 * it.
 */
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace ZennoVik
{
	namespace UI
	{
		namespace CommonLinks
		{
			public class Container : Assemblies.Core.Container
			{
				/// <summary>
				/// Set in Awake; ButtonClose reaches main and MoveToY through it.
				/// </summary>
				static Container _instance = null;
				public static Container instance
				{
					get { return _instance; }
				}

				public Main main = null;

				public override void Awake()
				{
					Container._instance = this;
				}

				public override void Prepare()
				{
					base.Prepare();
					
					onPrepareDelegateList.Add(() =>
					{
						// Escape runs a "Hide" sequence: move to y -1536 over 0.25 s, wait 0.5 s,
						// then hide the container.
						Assemblies.Core.Root.currentRoot.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, () =>
						{
							sequence.InitOrLoad("Hide", false, -1).Add(() =>
							{
								MoveToY(-1536, 0.25f, Tweens.EaseType.easeOutSine, Tweens.LoopType.none);
							}).Wait(0.5f).Add(() =>
							{
								Root.currentRoot.HideContainer<Container>();
							}).Run();

							return true;
						});
						
						return true;
					});
				}
				
				public override System.Collections.IEnumerator Perform()
				{
					yield return StartCoroutine(base.Perform());

					FlurryManager.logEvent("View:MoreApps");

					// Timeline: create children, wait 0.5 s, slide to y 0 over 0.5 s, wait 1.0 s,
					// then show main, which ButtonClose also needs assigned here.
					sequence.InitOrLoad("Init", false, -1).Add(() =>
					                                           {
						main = Instantiate<Main>();
						Instantiate<Background>();
						Instantiate<Header>();
						Instantiate<ButtonClose>();
					}).Wait(0.5f).Add(() =>
					                  {
						MoveToY(0, 0.5f, Tweens.EaseType.easeOutSine, Tweens.LoopType.none);
					}).Wait(1.0f).Add(() =>
					                  {
						main.Show();
					}).Run();
				}
			}

			public class Header : Image, IAssemblySprite
			{
				public override void Prepare()
				{
					base.Prepare();
					
					onPrepareDelegateList.Add(() =>
					{
						return true;
					});
				}
				
				public override System.Collections.IEnumerator Perform()
				{
					yield return StartCoroutine(base.Perform());
				}
			}
		}
	}
}
