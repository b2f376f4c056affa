/*
 * Controls the title screen. It resolves the back button, logo, Gokkosan and start button from
 * serialized GameObjects, caching each component on first access, and registers itself as the
 * static instance in Awake. Show logs a show event and plays the logo, start button and Gokkosan
 * animations. The start path hides the logo and Gokkosan, then after a fixed delay shows the
 * choice screen through Root. The back path records a menu launch in PlayerPrefs and loads the
 * JalsaTia project through the pavilion loader.
 */
using CAFU.Core.Utility;
using JalsaTia.Academy.Library;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;
using System.Collections;
using UnityEngine;

namespace JalsaTia.Academy.Title
{
    public class Container : MonoBehaviour
    {
        [SerializeField]
        GameObject goButtonBack;
        ButtonBack buttonBack;
        public ButtonBack ButtonBack
        {
            get
            {
                if (buttonBack == null)
                {
                    buttonBack = goButtonBack.GetComponent<ButtonBack>();
                }
                return buttonBack;
            }
        }
        [SerializeField]
        GameObject goLogo;
        Logo logo;
        public Logo Logo
        {
            get
            {
                if (logo == null)
                {
                    logo = goLogo.GetComponent<Logo>();
                }
                return logo;
            }
        }

        [SerializeField]
        GameObject goGokkosan;
        Gokkosan gokkosan;
        public Gokkosan Gokkosan
        {
            get
            {
                if (gokkosan == null)
                {
                    gokkosan = goGokkosan.GetComponent<Gokkosan>();
                }
                return gokkosan;
            }
        }

        [SerializeField]
        GameObject goButtonStart;
        ButtonStart buttonStart;
        public ButtonStart ButtonStart
        {
            get
            {
                if (buttonStart == null)
                {
                    buttonStart = goButtonStart.GetComponent<ButtonStart>();
                }
                return buttonStart;
            }
        }

        /// <summary>選択画面表示までの時間</summary>
        const float INTERVAL_TIME_SHOW_CHOICE_SCREEN = 0.75f;

        static Container instance;
        public static Container Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Set to "menu" and saved immediately before the JalsaTia project is loaded.
        /// </summary>
        const string PREFS_KEY_DIRECT_LAUNCH = "DirectLaunch";

        void Awake()
        {
            instance = this;
        }

        void Start()
        {
            // do nothing.
        }

        void Update()
        {
            // do nothing.
        }

        public void Show()
        {
            FirebaseAnalytics.LogEventShow("academy", "title");

            Logo.Show();
            ButtonStart.Show();
            Gokkosan.Show();
        }

        /// <summary>
        /// 戻るボタンが押された際の処理を実行する
        /// </summary>
        public void SelectedBackButton()
        {
            // 直接起動を記録
            PlayerPrefs.SetString(PREFS_KEY_DIRECT_LAUNCH, "menu");
            // Save writes the key out now instead of waiting for the application to quit, so the
            // value is stored before the scene changes.
            PlayerPrefs.Save();

            // メニュー画面へ遷移
            Factory<PavilionLoaderUseCase> factory = new PavilionLoaderUseCase.Factory();
            factory.Create().Load(ProjectName.JalsaTia);
        }

        /// <summary>
        /// スタートボタンが押された際の処理を実行する
        /// </summary>
        public void SelectedStartButton()
        {
            // ロゴ非表示
            Logo.Hide();

            // ゴッこさん非表示
            Gokkosan.Hide();

            // 一定時間後に選択画面を表示
            StartCoroutine(ShowChoiceScreen());
        }

        /// <summary>
        /// WaitForSeconds counts scaled time, so the 0.75 s delay runs longer when Time.timeScale
        /// is reduced and never ends while it is 0.
        /// </summary>
        IEnumerator ShowChoiceScreen()
        {
            yield return new WaitForSeconds(INTERVAL_TIME_SHOW_CHOICE_SCREEN);
            // Root is found by searching the scene rather than through Root.Instance, so a Root
            // must be present when the delay ends.
            FindObjectOfType<Root>().ChoiceContainer.Show();
        }
    }
}
