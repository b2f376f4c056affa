/*
 * Slides the more-apps screen down and hides it when pressed.
 */
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace ZennoVik
{
	namespace UI
	{
		namespace CommonLinks
		{
			public class ButtonClose : Image, IAssemblySprite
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
					
					AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
				}
				
				void OnPointerDown(PointerEventData eventData)
				{
					// A running Close sequence is stopped and removed first, so a repeated tap
					// restarts the animation rather than loading the old one.
					if(sequence.Exists("Close"))
					{
						sequence.Load("Close", false, -1).StopImmediately();
						sequence.Remove("Close");
					}
					
					// Hides main and moves the container to y -1536 over 0.5 s, then hides the
					// container after 1.0 s.
					sequence.InitOrLoad("Close", false, -1).Add(() =>
					{
						CommonLinks.Container.instance.main.Hide();
						CommonLinks.Container.instance.MoveToY(-1536, 0.5f, Tweens.EaseType.easeOutSine, Tweens.LoopType.none);
					}).Wait(1.0f).Add(() =>
					{
						Root.currentRoot.HideContainer<CommonLinks.Container>();
					}).Run();
				}
			}
		}
	}
}
