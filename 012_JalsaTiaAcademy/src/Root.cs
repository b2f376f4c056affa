/*
 * Entry point of the academy scene. In Awake it becomes the static instance and turns off
 * multi-touch. In Start it picks the first screen from a PlayerPrefs key, clears that key and
 * activates input through the shared EventActivator. Each frame, pressing Escape logs a back event
 * and runs the title container's back handling.
 */
using JalsaTia.Academy.Library;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Academy
{
    public class Root : MonoBehaviour
    {
        [SerializeField]
        GameObject goTitleContainer;
        /// <summary>
        /// Resolved through GetComponent on every read, unlike the cached lookups in the
        /// containers. Returns null when no GameObject is assigned, and ChoiceContainer below
        /// behaves the same way.
        /// </summary>
        public Title.Container TitleContainer
        {
            get
            {
                if (goTitleContainer != null)
                {
                    return goTitleContainer.GetComponent<Title.Container>();
                }
                return null;
            }
        }

        [SerializeField]
        GameObject goChoiceContainer;
        public Choice.Container ChoiceContainer
        {
            get
            {
                if (goChoiceContainer != null)
                {
                    return goChoiceContainer.GetComponent<Choice.Container>();
                }
                return null;
            }
        }

        const string PREFS_KEY_ACADEMY_TITLE_SOURCE = "AcademyTitleSource";

        static Root instance;
        public static Root Instance
        {
            get
            {
                return instance;
            }
        }

        void Awake()
        {
            instance = this;
            Input.multiTouchEnabled = false;            // マルチタッチ無効化
        }

        void Start()
        {
            // グミから戻った場合は選択画面を表示
            if (PlayerPrefs.GetString(PREFS_KEY_ACADEMY_TITLE_SOURCE) == "Gummi")
            {
                ChoiceContainer.Show();
            }
            else
            {
                TitleContainer.Show();
            }
            // Clearing the key limits the return to the choice screen to a single start. The next
            // start shows the title unless the key is set again.
            PlayerPrefs.SetString(PREFS_KEY_ACADEMY_TITLE_SOURCE, string.Empty);

            Singleton<EventActivator>.Instance.Activate();
        }

        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                FirebaseAnalytics.LogEventBack("academy", "title");
                TitleContainer.SelectedBackButton();
            }
        }
    }
}
