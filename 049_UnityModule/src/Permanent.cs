/*
 * Keeps one Permanent component on a GameObject that survives scene loads, creating it on first
 * Instance access, and parents other behaviours under it so they persist too.
 */
using UnityEngine;
using GameObjectExtension;

namespace UnityModule {
    public class Permanent : MonoBehaviour {
        static Permanent instance;
        public static Permanent Instance {
            get {
                // Unity's overloaded null check also treats a destroyed instance as null, so a new
                // one is installed then.
                if (instance == null) {
                    instance = Install();
                }
                return instance;
            }
            private set {
                instance = value;
            }
        }

        void Awake() {
            var existing = instance != null ? instance : FindObjectOfType<Permanent>();
            // A duplicate on another GameObject removes only its own component and leaves that
            // GameObject in place.
            if (existing != null && existing.gameObject != gameObject) {
                Destroy(this);
            }
            else {
                DontDestroyOnLoad(gameObject);
                Instance = this;
            }
        }

        public static Permanent Install() {
            var gameObject = FindObjectOfType<Permanent>() != null ? FindObjectOfType<Permanent>().gameObject : new GameObject(nameof(Permanent));
            return gameObject.GetOrAddComponent<Permanent>();
        }

        public static T Add<T>(T component = null) where T : MonoBehaviour {
            GameObject gameObject = component != null ? component.gameObject : new GameObject(typeof(T).Name);
            // Reading Instance may install the root first, and parenting under it carries the
            // object across scene loads.
            gameObject.transform.SetParent(Instance.transform);
            return gameObject.GetOrAddComponent<T>();
        }
    }
}
