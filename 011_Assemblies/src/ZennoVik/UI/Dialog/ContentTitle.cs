/*
 * Title text of the dialog. Content creates it only when textTitle is non-empty. Its preparation
 * step takes the position, the text and the title font size from the dialog Container. The font
 * size defaults to 75 when unset.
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
    /// Dialog のタイトルを表示するクラス
    /// </summary>
    public class ContentTitle : Text
    {

        //! @brief コンストラクタ
        public ContentTitle() : base() { }

        //! @brief 事前構築処理
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add( () => {
                // The position is measured from the dialog centre, near the top edge inside the
                // title margin and padding.
                position = Container.instance.CalculatePositionContentTitle();
                text = Container.instance.textTitle;
                fontSize = Container.instance.fontSizeTitle;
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
