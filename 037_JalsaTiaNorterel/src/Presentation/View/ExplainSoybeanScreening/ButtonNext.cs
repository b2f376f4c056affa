using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using UniRx;
using JalsaTia.Norterel.Application;

namespace JalsaTia.Norterel.Presentation.View.ExplainSoybeanScreening {
    /// <summary>
    /// 次へボタン / Next button
    /// </summary>
    public class ButtonNext : UIBehaviour,
            IView {
        /// <summary>
        /// 通知（開始時） / Notice (start)
        /// </summary>
        protected override void Start() {
            // The base start is kept so UIBehaviour's own start handling runs.
            base.Start();

            // スキップ有無によって無効化 / Disabled depending on whether or not it is skipped
            ViewExtension.GetPresenter(this).SkipStateAsObservable
                .Where(
                    x => !x
                )
                .Subscribe(
                    _ => {
                        // The button is hidden once the skip state is false. It is never turned
                        // back on here, even if the state later becomes true.
                        gameObject.SetActive(false);
                    }
                )
                .AddTo(this);
        }
    }
}
