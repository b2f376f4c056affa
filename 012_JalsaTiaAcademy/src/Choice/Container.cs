/*
 * Owns the choice screen. It resolves the description, gummi and gear components from serialized
 * GameObjects and registers itself as the static instance in Awake. Show plays their show
 * animations together and sets Showing, which ButtonGummi checks before accepting a press. After a
 * gummi selection, it checks whether PlayerPrefs records the current app version among the
 * downloaded asset bundle versions. When that record is absent and the device is offline, it shows
 * an error dialog that re-enables input when closed. Otherwise it starts the Gummi download.
 */
using System.Collections.Generic;
using JalsaTia.Academy.Library;
using JalsaTia.Common.Dialog;
using JalsaTia.Common.Manager;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Academy.Choice
{
    public class Container : MonoBehaviour
    {
        [SerializeField]
        GameObject goDescription;
        Description description;
        public Description Description
        {
            get
            {
                if (description == null)
                {
                    description = goDescription.GetComponent<Description>();
                }
                return description;
            }
        }

        [SerializeField]
        GameObject goButtonGummi;
        ButtonGummi buttonGummi;
        public ButtonGummi ButtonGummi
        {
            get
            {
                if (buttonGummi == null)
                {
                    buttonGummi = goButtonGummi.GetComponent<ButtonGummi>();
                }
                return buttonGummi;
            }
        }

        [SerializeField]
        GameObject goButtonGear;
        ButtonGear buttonGear;
        public ButtonGear ButtonGear
        {
            get
            {
                if (buttonGear == null)
                {
                    buttonGear = goButtonGear.GetComponent<ButtonGear>();
                }
                return buttonGear;
            }
        }

        /// <summary>
        /// ButtonGummi reads this to ignore presses before the screen has been shown.
        /// </summary>
        public bool Showing { get; set; }

        static Container instance;
        public static Container Instance
        {
            get
            {
                return instance;
            }
        }

        const string PREFS_KEY_DOWNLOADED_ASSET_BUNDLE_VERSIONS = "DownloadedAssetBundleVersions";

        void Awake()
        {
            // Each Awake overwrites the static reference, so Instance returns the most recently
            // awakened Container.
            instance = this;
        }

        void Start()
        {
        }

        void Update()
        {
        }

        public void Show()
        {
            FirebaseAnalytics.LogEventShow("academy", "choice");

            Showing = true;
            Description.Show();
            ButtonGummi.Show();
            ButtonGear.Show();
        }

        public void SelectedGummi()
        {
            // The error path needs both conditions. If the current version is already recorded, or
            // if any network is reachable, the download runs instead.
            if (!DownloadedCurrentAssetBundleVersion() && UnityEngine.Application.internetReachability == NetworkReachability.NotReachable)
            {
                var manager = new Manager()
                {
                    Title = "ダウンロードエラー",
                    Message = "通信環境の良い場所で再度お試しください。",
                    OnAfterHide = () => {
                        // The gummi press deactivated input, so closing the dialog has to
                        // re-enable it or the screen stays unresponsive.
                        Singleton<EventActivator>.Instance.Activate();
                    },
                };
                manager.Show(Type.Error);
            } else {
                Singleton<Common.Manager.Download>.Instance.Run("Gummi", "Gummi_Package", "Academy", "Academy_Title");
            }
        }

        bool DownloadedCurrentAssetBundleVersion()
        {
            // The stored value is a comma-separated list. A missing key yields an empty string and
            // therefore an empty list.
            List<string> downloadedAssetBundleVersions = String2List(PlayerPrefs.GetString(PREFS_KEY_DOWNLOADED_ASSET_BUNDLE_VERSIONS, string.Empty));
            // Compares each entry to Application.version as an exact string. With a stored value
            // of "1.0,1.1" and version "1.1", this returns true.
            return downloadedAssetBundleVersions.Exists(x => x == UnityEngine.Application.version);
        }

        List<string> String2List(string value)
        {
            var list = new List<string>();
            if (value == null || value.Length == 0)
            {
                return list;
            }
            // Empty entries from leading, trailing or doubled commas are skipped, so ",1.0,,1.1,"
            // yields ["1.0", "1.1"].
            string[] args = value.Split(new char[] { ',' });
            foreach(string arg in args)
            {
                if (arg.Length == 0)
                {
                    continue;
                }
                list.Add(arg);
            }
            return list;
        }
    }
}
