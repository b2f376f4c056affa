/*
 * Registers itself with the game manager on Start, and re-enables event handling through
 * EventActivator when OnEndHide is called.
 */
using UnityEngine;
using UnityModule;
using JalsaTia.Gummi.Manager;
using AccessorUtility;

namespace JalsaTia.Gummi.Assembly.Game {
    public class BlockingMask : MonoBehaviour, IAnimatorAccessor {

        void Start() {
            Singleton<Manager.Game>.Instance.BlockingMask = this;
        }

        public void OnEndHide() {
            Singleton<EventActivator>.Instance.Activate();
        }
    }
}
