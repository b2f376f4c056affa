/*
 * Text label on a dialog action button. The Button that creates it copies its buttonType onto it.
 * The preparation step then reads the positive or negative caption from the dialog Container,
 * along with the shared button font size.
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

namespace ZennoVik.UI.Dialog
{
    /// <summary>
    /// ButtonPositive / ButtonNegative のラベル表示クラス
    /// </summary>
    public class ButtonLabel : Text
    {
        /// <summary>
        /// Assigned by the owning Button after creation. Like the Button's own field, 0 means
        /// unassigned.
        /// </summary>
        public Button.ButtonType buttonType;

        //! @brief コンストラクタ
        public ButtonLabel() : base() { }

        //! @brief 事前構築処理
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add( () =>
            {
                // Fails preparation while the type is still 0. Otherwise the label would be built
                // without a caption.
                if( buttonType == 0 ) { return false; }
                switch( buttonType )
                {
                    case Button.ButtonType.Positive:
                        text = Container.instance.textButtonPositive;
                        break;
                    case Button.ButtonType.Negative:
                        text = Container.instance.textButtonNegative;
                        break;
                }
                // fontSizeButton falls back to 60 when it was never set or was set to 0.
                fontSize = Container.instance.fontSizeButton;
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
