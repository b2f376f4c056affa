/*
 * Optional close button of the dialog. It is created only when the Container's showButtonClose is
 * true. Its position comes from the Container and places it in front of the other parts. Pressing
 * it runs a named sequence: the button snaps to 0.8 scale, springs back to full size, and then
 * asks the Container's close callback whether to hide the dialog.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Calculations;
using ZennoVik.Exceptions;
using ZennoVik.Exceptions.UI.Dialog;
using ZennoVik.Files;
using ZennoVik.Libraries;
using ZennoVik.Managers;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using static ZennoVik.Utilities.Sequence;
using Image = ZennoVik.Assemblies.Core.Image;

namespace ZennoVik.UI.Dialog
{
    public class ButtonClose : Image, IAssemblySprite
    {
        public ButtonClose() : base() { }

        //! @brief 事前構築処理
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add( () => {
                // The calculated position is (0, 0, -40). The negative z places it in front of the
                // action buttons, which sit at -20.
                position = Container.instance.CalculatePositionButtonClose();
                return true;
            });
        }

        //! @brief 生成処理
        public override IEnumerator Perform()
        {
            yield return StartCoroutine( base.Perform() );

            AddEventHandler( EventTriggerType.PointerDown, DidFingerDown );
        }

        //! @brief ダイアログ closeボタンタップイベント
        //! @param eventData ポインタイベントデータ
        public void DidFingerDown( PointerEventData eventData )
        {
            // Each step in the sequence runs in order, so the close callback only runs after the
            // 1-second elastic scale back to full size has finished.
            var sq = sequence.InitOrLoad( "DidFingerDown" );
            sq.Add( () => {
                scale = Vector3.one * 0.8f;
            })
              .ScaleToWithWait( this, Vector3.one, 1.0f, EaseType.easeOutElastic, LoopType.none )
              .Add( () => {
                bool hide = true;
                // With no callback the dialog always closes. A callback returning false keeps it
                // open.
                if( Container.instance.onSingleTapButtonClose != null ) { hide = Container.instance.onSingleTapButtonClose(); }
                if( hide )
                {
                    Root.currentRoot.HideContainer<Container>();
                }
              })
              .Run();
        }

    }

}
