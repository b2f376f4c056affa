/*
 * Moves a car on the map toward the player's finger while a drag is active, and turns its sprite
 * animation to face whichever axis is farther from the finger. When the car passes the computed
 * limits, it pins the camera and shifts the inner overlay panel. The trigger callbacks record
 * which event point or vending machine the car overlaps, and CheckEventPoint reads that state to
 * start a mission through Container.instance. State shared through Container.instance
 * (nowDragging, fingerPosition, isCleared, nowToggle) ties pointer input, movement and missions
 * together, and Update and GetHeartPanel rely on objects that Perform creates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static Models.Pavilion05.Map;
using Models.Common;
using DAO.Prefs;
namespace Assemblies.Pavilion05.Map
{

    /// <summary>
    /// 車
    /// </summary>
    public class Car : Image, IAssemblySprite
    {

        #region Variables
        /// <summary>
        /// Set by OnTriggerStay and reset to None by OnTriggerExit or, for event points, by
        /// CheckEventPoint.
        /// </summary>
        private EventPointType eventPointType;
        /// <summary>
        /// Holds the overlapped EventPoint; it stays null while the overlap is a vending machine.
        /// </summary>
        private EventPoint target;
        private SpriteAnimation spriteAnimation;
        private CarInnerPanel _innerPanel;
        public CarInnerPanel innerPanel { get { return _innerPanel; } }
        /// <summary>
        /// The 768 values are only defaults, and Perform overwrites both limits.
        /// </summary>
        private float LIMIT_X = 768f;
        private float LIMIT_Y = 768f;
        #endregion

        #region Methods
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add (() => 
            {
                this.tag = "Car";
                return true;
            });
        }
        public override IEnumerator Perform()
        {
            yield return StartCoroutine (base.Perform ());
            // Starts facing left, which matches one of the prefixes Update compares against, so
            // the first drag to the left does not reset the frame.
            spriteAnimation = SpriteAnimation.AddComponentTo(this, "pelveza_car_left", 2, true);
            AddEventHandler (UnityEngine.EventSystems.EventTriggerType.PointerDown, OnPointerDown);
            this.Instantiate<CarPointer> ();
            _innerPanel = this.Instantiate<CarInnerPanel> ();
            var offsetX = 0f;
            var offsetY = 0f;
            // Derived from the camera's orthographic size times its x scale, and from this image's
            // x scale, with offsetX adding nothing. For example, with size times scale at 200 and
            // scale.x at 0.5, the result is (1136 - 100) * 1 - 75 = 961.
            LIMIT_X = ((1136f - Root.instance.camera2D.orthographicSize * Root.instance.camera2D.transform.localScale.x / 2) * scale.x / 0.5f - 75f - offsetX);
            // Also subtracts the container's size, so a larger container lowers the vertical
            // limit.
            LIMIT_Y = ((960f + (2272f - Container.instance.size.x) / 2 + 1536f - Container.instance.size.y - Root.instance.camera2D.orthographicSize * Root.instance.camera2D.transform.localScale.x / 2) * scale.x / 0.5f - 50f + offsetY);
        }
        private void OnPointerDown(PointerEventData eventData)
        {
            Container.instance.nowDragging = true;
            // Converts the touch position to world space, so Update can compare it with
            // transform.position directly.
            Container.instance.fingerPosition = (UnityEngine.Vector2)Root.instance.camera2D.ScreenToWorldPoint((UnityEngine.Vector3)eventData.position);
        }
        public OverlayHeartPanel GetHeartPanel()
        {
            // Returns null if Perform has not yet run.
            return _innerPanel.heartPanel;
        }
        public void CheckEventPoint()
        {
            switch (eventPointType)
            {
                case EventPointType.EventPoint:
                    // The isActivated flag and the not-dragging check stop a point from starting
                    // its mission again on later calls, or while the finger is still moving the
                    // car.
                    if (target != null && !target.isActivated && !Container.instance.nowDragging)
                    {
                        target.isActivated = true;
                        switch (target.missionNo)
                        {
                            case MissionNo.Wallet:
                                //使うかわからないので
                                if (GameDataPavilion05.GetStamina() > 0)
                                {
                                    Destroy(GameObject.FindGameObjectWithTag("EventPointWalletGhost"));
                                }
                                Container.instance.StartMission(target.missionNo);
                                break;
                            case MissionNo.Cure:
                                // 使うかわからないので
                                if (GameDataPavilion05.GetStamina() > 0)
                                {
                                    Destroy(GameObject.FindGameObjectWithTag("EventPointCureGhost"));

                                }
                                Container.instance.StartMission(target.missionNo);
                                break;
                            case MissionNo.Gas:
                                // 使うかわからないので
                                if (GameDataPavilion05.GetStamina() > 0)
                                {
                                    Destroy(GameObject.FindGameObjectWithTag("EventPointGasGhost"));

                                }
                                Container.instance.StartMission(target.missionNo);
                                break;
                            default:
                                Container.instance.StartMission(target.missionNo);
                                break;
                        }
                    }
                    break;
                case EventPointType.VendingMachine:
                    // Starts the first operation whose cleared number is missing. For example, a
                    // list holding 7 but not 8 starts Operation2.
                    if (!GameDataPavilion05.GetClearedMission().Contains(7))
                    {
                        Container.instance.StartMission(MissionNo.Operation1);
                    } else if (!GameDataPavilion05.GetClearedMission().Contains(8))
                    {
                        Container.instance.StartMission(MissionNo.Operation2);
                    } else
                    {
                        Container.instance.StartMission(MissionNo.Operation3);
                    }
                    break;
            }


            // For a vending machine target is null, so this block is skipped and eventPointType
            // stays VendingMachine until OnTriggerExit.
            if (target != null)
			{
				eventPointType = EventPointType.None;
				// スタミナがない場合
				// （スタミナが0の状態では、ミッション発生場所に行ってもミッションには行かない）
				if(GameDataPavilion05.GetStamina() > 0)
				{
                    this.Instantiate<AnimMask> ();
                    // The 0.5 second delay leaves the point briefly alive; isActivated, already
                    // true, keeps OnTriggerStay refreshes from restarting it.
                    Destroy (target.gameObject, 0.5f);
                }
                else
				{
					// Re-arms the point, so it can start its mission on a later call once stamina
					// is above zero.
					target.isActivated = false;
				}
                // Dropped even when the point survives, so the next OnTriggerStay must find it
                // again.
                target = null;
            }
        }
        public void FixedUpdate()
        {
            // Zeroing velocity every physics step means the AddForce push in Update lasts only
            // until the next step, so the car stops as soon as dragging ends.
            GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
        // Update is called once per frame
        public void Update()
        {
            
			if (Container.instance.nowDragging && !Container.instance.isCleared)
			{
				// Vector from the car to the finger, which drives both the facing and the push.
				Vector2 distance = Container.instance.fingerPosition - (Vector2)transform.position;
				// A dead zone of 5 units per axis zeroes that component and its velocity, so the
				// car settles instead of jittering around the finger.
				if (Mathf.Abs(distance.x) < 5)
				{
					distance.x = 0;
					GetComponent<Rigidbody>().velocity = new Vector3(0, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z);
				}
				if (Mathf.Abs(distance.y) < 5)
				{
					distance.y = 0;
					GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, 0, GetComponent<Rigidbody>().velocity.z);
				}

                // The larger component picks the facing, and ties go to horizontal. For example,
                // distance (10, -30) has the larger y, and y is negative, so the car faces down.
                if (Mathf.Abs(distance.x) >= Mathf.Abs(distance.y))
                {
                    if (distance.x > 0)
                    {
                        // Comparing the prefix first avoids resetting imageName to frame 1 every
                        // frame while the direction stays the same.
                        if(spriteAnimation.imageNamePrefix != "pelveza_car_right") {
                            // 右
                            spriteAnimation.imageNamePrefix = "pelveza_car_right";
                            imageName = "pelveza_car_right1";
                        }
                    }
                    else
                    {
                        if(spriteAnimation.imageNamePrefix != "pelveza_car_left") {
                            // 左
                            spriteAnimation.imageNamePrefix = "pelveza_car_left";
                            imageName = "pelveza_car_left1";
                        }
                    }
                } else
                {
                    if (distance.y > 0)
                    {
                        if (spriteAnimation.imageNamePrefix != "pelveza_car_up")
                        {
                            // 上
                            spriteAnimation.imageNamePrefix = "pelveza_car_up";
                            imageName = "pelveza_car_up1";
                        }
                    } else
                    {
                        if (spriteAnimation.imageNamePrefix != "pelveza_car_down")
                        {
                            // 下
                            spriteAnimation.imageNamePrefix = "pelveza_car_down";
                            imageName = "pelveza_car_down1";
                        }
                    }
                }

                // VelocityChange adds the vector directly to velocity and ignores mass, so
                // distance (20, 0) adds 60 to x.
                GetComponent<Rigidbody>().AddForce(distance * 3, ForceMode.VelocityChange);

			}
            // Runs only after Perform has created the panel.
            if (_innerPanel != null)
            {
                if (transform.position.x > LIMIT_X)
                {
                    Root.instance.camera2D.transform.position = new UnityEngine.Vector3(LIMIT_X, Root.instance.camera2D.transform.position.y, Root.instance.camera2D.transform.position.z);
                    // Offsets the panel by the overshoot, scaled by the panel and camera scales.
                    // For example, LIMIT_X 961, car x 1000 and both scales 1 give a panel x of
                    // -39.
                    _innerPanel.position = new Vector2(_innerPanel.scale.x * Root.instance.camera2D.transform.localScale.x * (LIMIT_X - transform.position.x), _innerPanel.position.y);
                } else if (transform.position.x < -LIMIT_X + 75)
                {
                    Root.instance.camera2D.transform.position = new UnityEngine.Vector3(-LIMIT_X + 75, Root.instance.camera2D.transform.position.y, Root.instance.camera2D.transform.position.z);
                    _innerPanel.position = new Vector2(_innerPanel.scale.x * Root.instance.camera2D.transform.localScale.x * (-LIMIT_X - transform.position.x + 75), _innerPanel.position.y);
                }

                if (transform.position.y > LIMIT_Y)
                {
                    Root.instance.camera2D.transform.position = new UnityEngine.Vector3(Root.instance.camera2D.transform.position.x, LIMIT_Y, Root.instance.camera2D.transform.position.z);
                    _innerPanel.position = new Vector2(_innerPanel.position.x, _innerPanel.scale.x * Root.instance.camera2D.transform.localScale.x * (LIMIT_Y - transform.position.y));
                } else if (transform.position.y < -LIMIT_Y)
                {
                    Root.instance.camera2D.transform.position = new UnityEngine.Vector3(Root.instance.camera2D.transform.position.x, -LIMIT_Y, Root.instance.camera2D.transform.position.z);
                    _innerPanel.position = new Vector2(_innerPanel.position.x, _innerPanel.scale.x * Root.instance.camera2D.transform.localScale.x * (-LIMIT_Y - transform.position.y));
                } 
            }
        }
		private enum EventPointType
		{
			None = 0,
			EventPoint = 1,
			VendingMachine = 2
		}
		/// <summary>
		/// Leaving either kind of point clears both fields, so CheckEventPoint then does nothing.
		/// </summary>
		public void OnTriggerExit(Collider other)
        {
            if ((other.gameObject.tag == "EventPoint") || (other.gameObject.tag == "VendingMachine"))
            {
				eventPointType = EventPointType.None;
				target = null;
            }
        }
        /// <summary>
        /// Called on every physics step while the car overlaps, so the fields are refreshed
        /// continuously, including after CheckEventPoint clears target.
        /// </summary>
        public void OnTriggerStay(Collider other)
        {
            if (other.gameObject.tag == "EventPoint")
            {
                eventPointType = EventPointType.EventPoint;
                target = other.gameObject.GetComponent<EventPoint>();
            }
			else if (other.gameObject.tag == "VendingMachine")
			{
				// Clears any event point recorded earlier, so the vending machine branch wins.
				target = null;
				eventPointType = EventPointType.VendingMachine;
            }
        }
        public void DoMissionOverlayCheck()
        {
            _innerPanel.DoCheck();
        }
        public void OnCollisionEnter(Collision collision)
        {
            // The sound plays only for bumps made while dragging and while nowToggle is off.
            if (!Container.instance.nowToggle && Container.instance.nowDragging)
            {
                ResourceLoader.instance.PlaySE("Pavilion05/Map/SE_ban", true);
            }
        }
        #endregion
    }
}
