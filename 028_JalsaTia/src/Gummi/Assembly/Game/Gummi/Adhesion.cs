/*
 * Tracks what a gummi touches through 2D trigger events. Other Gummi components go into
 * AdheringGummiList, and a Floor goes into AdheringFloor. Registration waits until the owning
 * gummi reports that its JellySprite is initialized. IsTop is true when no gummies are touching,
 * or when exactly one is touching and there is no floor. The two OnTriggerEnterKinematic methods
 * each react only to the next trigger entry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using JalsaTia.Gummi.Manager;
using GameObjectExtension;
using JalsaTia.Gummi.Assembly.Game.TestTube;

namespace JalsaTia.Gummi.Assembly.Game.Gummi {
    public class Adhesion : MonoBehaviour, IGummiAccessor {

        List<Gummi> adheringGummiList;
        public List<Gummi> AdheringGummiList {
            get {
                if (adheringGummiList == null) { adheringGummiList = new List<Gummi>(); }
                return adheringGummiList;
            }
            set { adheringGummiList = value; }
        }

        Floor adheringFloor;
        public Floor AdheringFloor {
            get { return adheringFloor; }
            set { adheringFloor = value; }
        }

        public bool IsAdhering {
            get {
                return AdheringGummiList.Count > 0 || AdheringFloor != null;
            }
        }

        public bool IsTop {
            get {
                if (AdheringGummiList.Count == 0) { return true; }
                if (AdheringGummiList.Count == 1 && AdheringFloor == null) { return true; }
                return false;
            }
        }

		public void OnTriggerEnterKinematic()
		{
			// Take(1) completes after the first trigger entry of any collider, so each call arms
			// exactly one reaction.
			this.OnTriggerEnter2DAsObservable().Take(1).Subscribe(_ =>
			{
				this.Gummi().JellySprite.SetKinematic(true);
			});
		}

		public void OnTriggerEnterKinematicAll()
		{
			// Instead of changing only this gummi, this asks the game manager to change every
			// gummi.
			this.OnTriggerEnter2DAsObservable().Take(1).Subscribe(_ => { Singleton<Manager.Game>.Instance.ChangeKinematicAllGummi(); });
		}
        void Start() {
            //GummiのJellySprite初期化後にイベントを登録
            this.Gummi().OnInitializeJellySprite().Subscribe(_ => {
                RegisterEvents();
            });
        }

        private void RegisterEvents() {
            //付着しているGummiを更新
            this.OnTriggerEnter2DAsObservable().Where(x => x.gameObject.HasComponent<Gummi>()).Select(x => x.gameObject.GetComponent<Gummi>()).Subscribe(gummi => {
                AdheringGummiList.Add(gummi);
            });
            this.OnTriggerExit2DAsObservable().Where(x => x.gameObject.HasComponent<Gummi>()).Select(x => x.gameObject.GetComponent<Gummi>()).Subscribe(gummi => {
                // Remove deletes one occurrence, and an exit with no matching entry leaves the
                // list unchanged.
                AdheringGummiList.Remove(gummi);
            });

            //付着しているFloorを更新
            this.OnTriggerEnter2DAsObservable().Where(x => x.gameObject.HasComponent<Floor>()).Select(x => x.gameObject.GetComponent<Floor>()).Subscribe(floor => {
                // Only one floor is held, so entering a second floor replaces the first, and
                // leaving any floor clears it.
                AdheringFloor = floor;
            });
            this.OnTriggerExit2DAsObservable().Where(x => x.gameObject.HasComponent<Floor>()).Subscribe(_ => {
                AdheringFloor = null;
            });
        }
    }
}
