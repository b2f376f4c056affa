/*
 * Message text of the dialog. Its preparation step copies the position, area size, text, font size
 * and alignment from the dialog Container and turns on rich text. The area width and height come
 * from the same calculation that the panel size uses, so the text fits inside the panel.
 */
using System.Collections;
using UnityEngine;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Calculations;
using ZennoVik.Exceptions;
using ZennoVik.Exceptions.UI.Dialog;
using ZennoVik.Files;
using ZennoVik.Libraries;
using ZennoVik.Managers;
using ZennoVik.Utilities;

using I18N = ZennoVik.Libraries.I18N;

namespace ZennoVik.UI.Dialog
{
    /// <summary>
    /// Dialog の表示メッセージを表示するクラス
    /// </summary>
    public class ContentMessage : Text
    {
        public ContentMessage() : base() { }

        //! @brief 事前構築処理
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add( () => {
                position = Container.instance.CalculatePositionContentMessage();
                // The area is capped at the height of 10 lines, so longer messages get no extra
                // height in the panel.
                areaSize = Container.instance.CalculateSizeContentMessage();
                // Rich text is turned on, so markup in textMessage is rendered rather than shown
                // as plain characters.
                isRitchText = true;
                text = Container.instance.textMessage;
                fontSize = Container.instance.fontSizeMessage;
                textAlignment = Container.instance.textAnchorMessage;
                return true;
            });
        }

        //! @brief 生成処理
        public override IEnumerator Perform()
        {
            yield return StartCoroutine( base.Perform() );
        }

    }

}
