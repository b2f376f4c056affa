/*
 * Debug control that, on a tap, generates _gainCount avatars through the DebugAvatarGenerator. It
 * stores them through the avatar store presenter as a list under the key TempStampAvatarList, then
 * saves the store. In non-debug builds it removes itself and its sibling named DebugStampGet.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Avatar.Domain.Model;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Soltadex.Application.Enumerates;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Soltadex.Presentation.View.Menu
{
    public class DebugButton : UIBehaviour, IButtonView
    {
        [SerializeField] private int _gainCount;
        [SerializeField] private DebugAvatarGenerator _generator;

        private void Start()
        {
            if (Debug.isDebugBuild)
            {
                // Each pointer-down waits for one completed tap from TapAsObservable, and Take(1)
                // ends that inner stream, so one press grants only once.
                this.OnPointerDownAsObservable()
                    .SelectMany(_ => this.TapAsObservable(true, false).Take(1))
                    .Subscribe(_ =>
                    {
                        GainStamp();
                    }).AddTo(this);
            }
            else
            {
                Destroy(gameObject);
                // Destroy takes effect at the end of the frame, so transform.parent can still be
                // read here to find the sibling by name.
                var transform = this.transform.parent.Find("DebugStampGet");
                Destroy(transform.gameObject);
            }
        }
        
        /// <summary>
        /// If _gainCount is zero or less, the loop adds nothing, and an empty list is still passed
        /// to SetAvatarModelList and saved.
        /// </summary>
        private void GainStamp()
        {
            var list = new List<AvatarModel>();
            for (var i = 0; i < _gainCount; i++)
            {
                var model = _generator.Generate();
                list.Add(model);
            }
            var presenter = this.GetPresenter<IAvatarStorePresenter>();
            presenter.SetAvatarModelList("TempStampAvatarList", list);
            presenter.SaveAvatarStore();
        }
    }
}
