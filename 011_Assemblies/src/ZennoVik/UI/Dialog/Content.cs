/*
 * Visible panel of the dialog. It is sized from the Container's content calculation and builds the
 * inner parts. It always adds the message. It adds the title, the positive button and the negative
 * button only when their texts are non-empty, and the close button only when showButtonClose is
 * set. Each part reads its own settings from Container.instance.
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
    /// <summary>
    /// Dialog の主幹クラス
    /// </summary>
    public class Content : Image, IAssemblySprite
    {

        public Content() : base() { }

        //! @brief 事前構築処理
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add( () =>
            {
                // size and imageSize use the same calculation, so the panel image is stretched to
                // the full dialog size.
                size = Container.instance.CalculateSizeContent();
                imageSize = Container.instance.CalculateSizeContent();
                return true;
            });
        }

        //! @brief 生成処理
        public override IEnumerator Perform()
        {
            yield return StartCoroutine( base.Perform() );

            Instantiate<ContentMessage>();

            if( !string.IsNullOrEmpty( Container.instance.textTitle ) )
            {
                Instantiate<ContentTitle>();
            }

            // Button に関しては、Text の有無で Button の生成の有無を決定する
            if( !string.IsNullOrEmpty( Container.instance.textButtonPositive ) )
            {
                var buttonPositive = Instantiate<Button>();
                // The type is set right after creation. Button and its label use it to choose
                // their caption, position and callback.
                buttonPositive.buttonType = Button.ButtonType.Positive;
            }
            if( !string.IsNullOrEmpty( Container.instance.textButtonNegative ) )
            {
                var buttonNegative = Instantiate<Button>();
                buttonNegative.buttonType = Button.ButtonType.Negative;
            }

            // This is controlled by the flag alone, independent of any close callback.
            if( Container.instance.showButtonClose )
            {
                Instantiate<ButtonClose>();
            }

        }

    }

}
