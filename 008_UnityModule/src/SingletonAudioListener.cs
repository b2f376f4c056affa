/*
 * When started, creates a new object carrying an AudioListener if none is found, so the scene has
 * one.
 */
using UnityEngine;

namespace UnityModule {
    public class SingletonAudioListener : MonoBehaviour {

        void Start() {
            if (FindObjectOfType<AudioListener>() == null) {
                var obj = new GameObject(GetType().Name);
                obj.AddComponent<AudioListener>();
                // Kept across scene loads, so a later Start finds this listener and does not
                // create a second one.
                DontDestroyOnLoad(obj);
            }
        }

    }

}
