using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Application;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Norterel.Presentation.Presenter.SoybeanScreening;
using ExtraLinq;
using System.Linq;
using CAFU.Routing.Presentation.Presenter;
using JalsaTia.Norterel.Presentation.Presenter;
using UnityModule;

namespace JalsaTia.Norterel.Presentation.View.ExplainSoybeanScreening {
    /// <summary>
    /// 説明大豆選別のペア / Explain soybean sorting pair
    /// </summary>
    [System.Serializable]
    public class ShowTimelinePair {
        /// <summary>
        /// 次のシーン名 / Next scene name
        /// </summary>
        public SceneName NextSceneName;

        /// <summary>
        /// 表示するタイムライン名 / Timeline name to show
        /// </summary>
        public TimelineName.ExplainSoybeanScreening ShowTimelineName;
    }

    /// <summary>
    /// 説明大豆選別コントローラー / Controller of ExplainSoybeanScreening
    /// </summary>
    public class Controller : Controller<Controller, ExplainSoybeanScreeningPresenter, ExplainSoybeanScreeningPresenter.Factory> {
        /// <summary>
        /// ペアのリスト / List of pairs
        /// </summary>
        [SerializeField]
        List<ShowTimelinePair> ShowTimelinePairList;

        /// <summary>
        /// 通知（開始時） / Notice (start)
        /// </summary>
        protected override void OnStart() {
            // The base start runs first so that the presenter exists before the calls below.
            base.OnStart();

            Input.multiTouchEnabled = false;
            // Input events start off during the explanation.
            EventActivator.Instance.Deactivate();

            // 次のシーン名から検索 / Search by the next scene name
            var pair = ShowTimelinePairList
                .FirstOrDefault(
                    x => x.NextSceneName == this.GetPresenter<IGameSelectionPresenter>().GetNextScene()
                );

            // シーン開始 / Start the scene
            this.GetPresenter().StartScene(
                pair?.ShowTimelineName ?? TimelineName.ExplainSoybeanScreening.Show_Tounyu
            );

            // BGM
            this.GetPresenter().SetPitch(1.0f);
            // The music starts after StartScene here, which is the reverse of the other
            // explanation scenes.
            this.GetPresenter().PlayMusic(MusicName.Explain, true, true);
        }
    }

    /// <summary>
    /// 拡張メソッド / Extension method
    /// </summary>
    public static class ViewExtension {
        /// <summary>
        /// プレゼンターを取得 / Get presenter
        /// </summary>
        public static ExplainSoybeanScreeningPresenter GetPresenter(this IView view) {
            // Views depend on the controller singleton being present in this scene.
            return Controller<Controller, ExplainSoybeanScreeningPresenter, ExplainSoybeanScreeningPresenter.Factory>.Instance.Presenter;
        }
    }
}
