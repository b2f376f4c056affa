using UnityEngine;
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine.UI;
using JalsaTia.SolnoNex.Presentation.Presenter;

namespace JalsaTia.SolnoNex.Presentation.View.PourLorvora
{
    //====================================================================================================
    /// <summary>
    /// ガイドのビュー
    /// </summary>
    //====================================================================================================
    public class Guide: MonoBehaviour, IView
    {
        #region // SERIALIZE FIELDS 

        // Lorvora用のアイコンの参照
        [SerializeField] private Image lorvoraIcon;

        #endregion

        #region // PROPERTIES

        /// <summary>
        /// The icon changes only when the presenter reports a person change, never on start, so it
        /// keeps the scene's sprite until the first change.
        /// </summary>
        private Image LorvoraIcon => lorvoraIcon;

        #endregion

        #region // UNITY CALLBACK METHODS

        // 開始時
        private void Start()
        {
            this.GetPresenter()
                .OnChangePersonAsObservable()
                .Subscribe(_ => {
                    this.Render();
                });
        }

        #endregion

        #region // METHODS

        // レンダリング
        private void Render()
        {
            // The sprite comes from the current Lorvora model, so that model must already be set
            // when the person change fires.
            LorvoraIcon.sprite = this.GetPresenter().GetCurrentLorvoraModel().DeformationImage;
        }

        #endregion
    }
}
