using UnityEngine;
using UnityEngine.EventSystems;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Presentation.Presenter;
using UniRx;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Norterel.Presentation.View.Eat {
    /// <summary>
    /// アバター画像 / Avatar image
    /// </summary>
    public class Avatar : UIBehaviour,
            IView {
        /// <summary>
        /// アバター表示種別 / Avatar display type
        /// </summary>
        [SerializeField]
        AvatarType AvatarType;

        /// <summary>
        /// 通知（開始時） / Notice (start)
        /// </summary>
        protected override void Start() {
            // 別のアバターに変わったら非表示 / Hide when another avatar is chosen
            ViewExtension.GetPresenter(this)
                .OnChangeAvatarAsObservable
                .Where(
                    x => x != AvatarType
                )
                .Subscribe(
                    _ => {
                        // Once hidden, this avatar is never shown again by this view. The
                        // subscription is not bound to this object's lifetime.
                        gameObject.SetActive(false);
                    }
                );
        }
    }
}
