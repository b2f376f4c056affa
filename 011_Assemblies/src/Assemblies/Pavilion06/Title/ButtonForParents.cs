/*
 * Button that logs a tap and creates a ParentBG1 through the container, pausing its own input for
 * half a second.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;

namespace Assemblies.Pavilion06.Title
{
	public class ButtonForParents : Image, IAssemblySprite {
	    public override void Prepare() {
	        base.Prepare();
	        onPrepareDelegateList.Add(delegate{
	            return true;
	        });
	    }
	
	    public override IEnumerator Perform() {
	        yield return StartCoroutine(base.Perform());

            AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
	    }

        private void OnPointerDown(PointerEventData eventData) {
            // Input is off from the tap until the sequence's 0.5 s wait ends, so one tap creates
            // only one ParentBG1 in that time. Logging and creation run at the start of the
            // sequence.
            eventReceivable = false;
            sequence.InitOrLoad("PointerDownParentButton")
                .Add(delegate {
                    GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.Tap, "Pavilion06:ForParent");

                    Container.instance.Instantiate<ParentBG1>();
                })
                .Wait(0.5f)
                .Add(delegate{
                    eventReceivable = true;
                })
                .Run();
        }
    }
}
