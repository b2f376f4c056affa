/*
 * Vending machine on the map, in one of two roles. In operation mode it shows a mission icon whose
 * number is 7 plus its operation index. Otherwise it is retagged as not an event, and a collider
 * tagged "Car" entering its trigger plays a random recorded voice. The prepare check requires
 * operationNoIndex to be set.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using UnityEngine;
using Models.Operation.Base.Entity;
using static Models.Pavilion05.Map;

////////////////////////////////////////////////////////////////////////////////////////
///
namespace Assemblies.Pavilion05.Map
{
    public class VendingMachine : Image, IAssemblySprite
    {
        public bool isOperationMode = false;
        public int operationNoIndex = -1;

        //////////
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                if (this.operationNoIndex == -1)
                {
                    return false;
                }

                // Set during prepare; Perform retags machines outside operation mode, so only
                // operation-mode machines keep this tag.
                this.gameObject.tag = "VendingMachine";
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            if (this.isOperationMode)
            {
                var missionIcon = this.Instantiate<MissionIcon>();
                // Example: operationNoIndex 0 gives mission 7, and index 2 gives mission 9.
                missionIcon.missionNo = (MissionNo)(7 + this.operationNoIndex);
            }
            else
            {
                this.gameObject.tag = "VendingMachineNotEvent";
            }
        }

        public void OnTriggerEnter(Collider other)
        {
            // Operation-mode machines do not react to the car.
            if (this.isOperationMode)
            {
                return;
            }

            if (other.tag != "Car")
            {
                return;
            }

            // Random.Range with int bounds excludes the upper bound, so the voice index is 0 to 5.
            Root.instance.PlayRecordedVoice(Random.Range(0, 6), true);
        }
    }
}
