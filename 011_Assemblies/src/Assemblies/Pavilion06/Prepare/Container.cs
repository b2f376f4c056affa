/*
 * Runs the preparation scene. Perform logs a view event, clears the reward model and shows the
 * menu. The menu buttons then call back through the static instance to switch to the sell, reward
 * or burger-making containers, or to go through apron selection and hand washing first.
 * ProcessApron jumps straight to making when saved data says preparation is already done;
 * otherwise it swaps the menu for the apron area, and ProcessWash later swaps the apron area for
 * the wash area. The menuArea and apronArea fields keep the current area so the next step can
 * destroy it.
 */
using System.Collections.Generic;
using DAO.Prefs;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Behaviour;
using ZennoVik.Libraries;
using ZennoVik.Scenes.Test.ShuffleVoice;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;

namespace Assemblies.Pavilion06.Prepare
{
    /// <summary>
    /// 仕事の準備シーンContainer.
    /// </summary>
    public class Container : ZennoVik.Assemblies.Core.Container
    {
        /// <summary>
        /// Set only in Awake. The menu and wash classes reach the scene only through this field, so
        /// it is null before Awake and afterwards points to the most recently awakened container.
        /// </summary>
        private static Container _instance = null;
        private MenuArea menuArea;
        private ApronArea apronArea;

        public static Container instance
        {
            get { return _instance; }
        }

        public override void Awake()
        {
            _instance = this;
        }

        public override void Prepare()
        {
            // The menu sprite sheet is registered before base.Prepare runs.
            AddPrepareSpriteSheet("Pavilion06/Prepare/Parts01");
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // On Escape key-up, asks the user to confirm before going back to the title scene.
                Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);

                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            ZennoVik.Libraries.SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(
                GoogleAnalyticsManager.EventAction.View, "Pavilion:06:Menu", 0);
            // Reward state is cleared each time this scene performs, before the menu appears.
            Models.Pavilion06.Reward.instance.Clear();
            
            ProcessMenu();
        }

        /// <summary>
        /// メニューエリア処理開始
        /// </summary>
        public void ProcessMenu()
        {
            // Kept so that ProcessApron can destroy the menu when the apron area replaces it.
            menuArea = this.Instantiate<MenuArea>();
        }

        /// <summary>
        /// 販売モード 開始
        /// </summary>
        public void StartSellMode()
        {
            Root.instance.ToggleContainer<SellOrder.Container, Container>();
        }

        /// <summary>
        /// ごほうびモード 開始
        /// </summary>
        public void StartRewardMode()
        {
            Root.instance.ToggleContainer<Reward.Container, Container>();
        }

        /// <summary>
        /// エプロン選択 開始
        /// </summary>
        public void ProcessApron()
        {
            GameDataPavilion06.CheckLastPlayDate();
            
            // BGM再生.
            ResourceLoader.instance.PlayBGM("Pavilion06/MakeBurger/BGM_hamburger", false);
            
            // If preparation is already recorded as done, the last chosen staff member becomes the
            // burger character, and apron selection and washing are skipped.
            if (GameDataPavilion06.IsDonePreapreProcess())
            {
                // 準備済みの場合
                Models.Pavilion06.MakeBurger.instance.chara = (Models.Pavilion06.MakeBurger.Chara) GameDataPavilion06.GetStafflastSelected();
                StartMakeMode();
            }
            else
            {
                // 初回起動
                ResourceLoader.instance.PrepareSpriteSheet("Pavilion06/Prepare/Parts04");

                // Needs menuArea from ProcessMenu; without it this is a null dereference.
                Destroy(menuArea.gameObject);
                apronArea = this.Instantiate<ApronArea>();
            }
        }

        /// <summary>
        /// 手洗い 開始
        /// </summary>
        public void ProcessWash()
        {
            // Needs apronArea, which only the first-run branch of ProcessApron sets.
            ResourceLoader.instance.PrepareSpriteSheet("Pavilion06/Prepare/Parts03");

            Destroy(apronArea.gameObject);
            this.Instantiate<WashArea>();
        }

        /// <summary>
        /// ハンバーガー 作成開始
        /// </summary>
        public void StartMakeMode()
        {
            // Saved before switching, so the next ProcessApron takes the already-prepared branch.
            GameDataPavilion06.PutDonePreapreProcess(true);
            Root.instance.ToggleContainer<MakeBurger.Container, Container>();
        }
    }
}
