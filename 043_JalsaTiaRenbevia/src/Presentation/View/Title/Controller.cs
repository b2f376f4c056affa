/*
 * Sets up the title scene on start. It limits input to one touch, activates events and starts the
 * music. It activates events again each time the TitleParent scene unloads, then registers and
 * loads the advertisement.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Presentation.Presenter;
using JalsaTia.Renbevia.Utility;
using UnityEngine;
using UniRx;
using UnityModule;

namespace JalsaTia.Renbevia.Presentation.View.Title
{
    public class Controller : Controller<Controller, TitlePresenter, TitlePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            // 1点のみ押下可能にする
            Input.multiTouchEnabled = false;

            // Activate runs once here. The subscription below runs it again on every TitleParent
            // unload.
            EventActivator.Instance.Activate();
            
            // 音楽を再生開始
            this.GetPresenter().PlayMusic(MusicName.MiningGas);

            // TitleParentのシーンがアンロードされたら、イベントを再び有効にする
            this.GetPresenter().OnUnloadTitleParentSceneAsObservable()
                .Subscribe(_ =>
                {
                    EventActivator.Instance.Activate();
                })
                .AddTo(this);
            
            // 広告をロード
            this.GetPresenter().RegisterAdvertiseAction(
                "renbevia_title",
                () => { },
                FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.GetPavilionName(),
                "title");
            // RegisterAdvertiseAction runs before LoadAdvertise, so the key, the empty callback,
            // the pavilion name and the "title" label are registered before the load is asked for.
            this.GetPresenter().LoadAdvertise();
        }
    }
}
