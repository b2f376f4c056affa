/*
 * Map marker for one mission. Prepare tags the object, makes the collider solid in state 0 and
 * picks the image. For Wallet, Gas and Cure, state 0 shows an animated ghost with its own tag;
 * other states and the other listed missions show an info image. Perform adds a hop in state 1.
 * state and missionNo must be assigned before Prepare runs.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion05.Map
{
    public class EventPoint : Image, IAssemblySprite
    {

        /// <summary>
        /// Backing fields for the properties below, which store and return the values without any
        /// checks. -1 and Unknown are the unset defaults.
        /// </summary>
        private int _state = -1;
        private bool _isActivated = false;
        private Models.Pavilion05.Map.MissionNo _missionNo = Models.Pavilion05.Map.MissionNo.Unknown;

        public int state
        {
            get
            {
                return this._state;
            }

            set
            {
                this._state = value;
            }
        }

        public bool isActivated
        {
            get
            {
                return this._isActivated;
            }

            set
            {
                this._isActivated = value;
            }
        }

        public Models.Pavilion05.Map.MissionNo missionNo
        {
            get
            {
                return this._missionNo;
            }

            set
            {
                this._missionNo = value;
            }
        }


        private BoxCollider _boxCollider;
        /// <summary>
        /// Fetched from the GameObject on first access and then cached. If no BoxCollider is found,
        /// it is looked up again on the next access.
        /// </summary>
        public BoxCollider boxCollider
        {
            get
            {
                if (this._boxCollider == null)
                {
                    this._boxCollider = gameObject.GetComponent<BoxCollider>();
                }

                return this._boxCollider;
            }
        }

        public EventPoint()
        {
           
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                // The tag is set before the missionNo check, so even a marker whose Prepare fails
                // carries the EventPoint tag.
                gameObject.tag = "EventPoint";

                if (_missionNo == Models.Pavilion05.Map.MissionNo.Unknown) {
                    return false;
                }

                // Switch the state.
                if (state == 0)
                {
                    // Only state 0 changes the collider. In other states isTrigger keeps whatever
                    // value it already had.
                    boxCollider.isTrigger = false;
                }

                // Switch the mini game.
                switch (missionNo)
                {
                    // In state 0 the marker shows the action01_01 frame, gets a SpriteAnimation on
                    // the action01_0 prefix and is tagged EventPointWalletGhost through base.tag.
                    // Any other state shows info_mission01.
                    case Models.Pavilion05.Map.MissionNo.Wallet:
                        if (state == 0)
                        {
                            imageName = "action01_01";

                            SpriteAnimation.AddComponentTo(this, "action01_0", 2);

                            base.tag = "EventPointWalletGhost";
                        }
                        else
                        {
                            imageName = "info_mission01";
                        }
                        break;

                    // Transportation, Recycle and Cleaning have no state-0 form and show their
                    // info image in every state.
                    case Models.Pavilion05.Map.MissionNo.Transportation:
                        imageName = "info_mission02";
                        break;

                    case Models.Pavilion05.Map.MissionNo.Recycle:
                        imageName = "info_mission03";
                        break;

                    // Gas and Cure follow the same pattern as Wallet, each with its own action
                    // frames, tag and info image.
                    case Models.Pavilion05.Map.MissionNo.Gas:
                        if (state == 0)
                        {
                            imageName = "action04_01";

                            SpriteAnimation.AddComponentTo(this, "action04_0", 2);

                            base.tag = "EventPointGasGhost";
                        }
                        else
                        {
                            imageName = "info_mission04";
                        }
                        break;

                    case Models.Pavilion05.Map.MissionNo.Cleaning:
                        imageName = "info_mission05";
                        break;

                    case Models.Pavilion05.Map.MissionNo.Cure:
                        if (state == 0)
                        {
                            imageName = "action06_01";

                            SpriteAnimation.AddComponentTo(this, "action06_0", 2);

                            base.tag = "EventPointCureGhost";
                        }
                        else
                        {
                            imageName = "info_mission06";
                        }
                        break;
                }

                // Missions not named in the switch, such as the Operation ones, keep whatever
                // imageName they already had, and Prepare still succeeds.
                return true;
            });
        }
        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // Only state 1 hops. The first wait is 1.0 + 0.5 × Random.Range(1, 6). The int
            // overload excludes 6, so the wait is 1.5 to 3.5 s and markers do not hop in unison.
            // The marker then rises 50 units and drops back 0.3 s later with a bounce.
            if (state == 1) {
                sequence.InitOrLoad("Init", true).Wait(1.0f + 0.5f * UnityEngine.Random.Range(1, 6)).Add(delegate(){
                    MoveByY(50.0f, 0.25f, ZennoVik.Tweens.EaseType.easeOutSine, ZennoVik.Tweens.LoopType.none);
                }).Wait(0.3f).Add(delegate(){
                    MoveByY(-50.0f, 0.25f, ZennoVik.Tweens.EaseType.easeOutBounce, ZennoVik.Tweens.LoopType.none);
                }).Wait(0.3f).Run();
            }
        }
    }
}
