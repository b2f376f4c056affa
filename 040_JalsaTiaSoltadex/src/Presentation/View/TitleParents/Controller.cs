/*
 * Starts the parents scene with single-touch input and event activation, then runs the presenter's
 * deferred Load before calling its Start.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Presentation.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.TitleParents
{
    /// <summary>
    /// タイトル〜保護者遷移までのコントローラー
    /// </summary>
    public class Controller : Controller<Controller, TitleParentsPresenter, TitleParentsPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            Input.multiTouchEnabled = false;
            Singleton<EventActivator>.Instance.Activate();

            var presenter = this.GetPresenter<TitleParentsPresenter>();

            //今まで、各プレゼンターのLoadメソッドで行っていた初期化処理を
            //View.OnStart()終了後にまとめて実行するローダを呼び出す
            presenter.Load();

            // Start is called only after Load has returned.
            presenter.Start();
        }
    }
}
