/*
 * Dialog action button, used for both the positive and the negative variant. Content creates it
 * and then assigns buttonType. The preparation step uses that type to read size and position from
 * the dialog Container. Perform adds a ButtonLabel that carries the same type and listens for
 * pointer-down. A tap plays a squash animation, waits, and then asks the matching Container
 * callback whether to close the dialog.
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
    /// ButtonPositive / ButtonNegative のクラス
    /// </summary>
    public class Button : Image, IAssemblySprite
    {
        /// <summary>
        /// Set by the creator right after Instantiate returns. The value 0 matches no enum member
        /// and is treated as "not yet assigned".
        /// </summary>
        public ButtonType buttonType;

        //! @brief コンストラクタ
        public Button() : base() { }

        //! @brief 事前構築処理
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add( () =>
            {
                // Returns false until buttonType has been assigned, so size and position are never
                // calculated for an untyped button.
                if( buttonType == 0 ) { return false; }
                // size and imageSize both come from the same button size calculation, so the
                // sprite fills the whole button area.
                size = Container.instance.CalculateSizeButton();
                imageSize = Container.instance.CalculateSizeButton();
                position = Container.instance.CalculatePositionButton( buttonType );
                return true;
            } );

        }

        //! @brief 生成処理
        public override IEnumerator Perform()
        {
            yield return StartCoroutine( base.Perform() );

            // buttonType を参照して Text の生成を行うため、Text の事前構築処理が終わってから生成
            var buttonText = Instantiate<ButtonLabel>();
            // The label gets the same type as the button so that it picks the matching text
            // (positive or negative).
            buttonText.buttonType = buttonType;

            // タッチとマウスクリックを対応するため、PointerDown を登録する
            AddEventHandler( EventTriggerType.PointerDown, OnPointerDown );
        }

        //! @brief ポインタの押下表示イベント
        //! @param eventData ポインタイベントデータ
        private void OnPointerDown( PointerEventData eventData )
        {
            // ボタンがタップされたイベントを起動する
            StartCoroutine( Contraction() );
        }

        //! @brief ボタンをタップされた際にボタンを収縮してぷにぷにさせる
        private IEnumerator Contraction()
        {
            // The scale starts at 0.8, rises in 0.1 steps until it reaches at least 1.2, and then
            // falls in 0.1 steps until it is no longer above 1.
            float baseScale = 0.8f;

            while( baseScale < 1.2f )
            {
                baseScale += 0.1f;
                transform.localScale = Vector3.one * baseScale;

                // The wait is in real time, so the animation still plays when the dialog has set
                // Time.timeScale to 0.
                yield return new WaitForSecondsRealtime( 0.005f );
            }

            while( baseScale > 1f )
            {
                baseScale -= 0.1f;
                transform.localScale = Vector3.one * baseScale;

                yield return new WaitForSecondsRealtime( 0.005f );
            }

            // There is a half-second real-time pause after the bounce before the callback runs and
            // the dialog possibly closes.
            yield return new WaitForSecondsRealtime( 0.5f );

            // If no callback is registered for this type, the dialog closes by default. A
            // registered callback can return false to keep the dialog open.
            bool hide = true;
            switch( buttonType )
            {
                case ButtonType.Positive:
                    if( Container.instance.onSingleTapButtonPositive != null ) { hide = Container.instance.onSingleTapButtonPositive(); }
                    break;
                case ButtonType.Negative:
                    if( Container.instance.onSingleTapButtonNegative != null ) { hide = Container.instance.onSingleTapButtonNegative(); }
                    break;
            }

            // 外部で定義されているボタンタップイベントの戻り値が
            // true の場合はダイアログを閉じる作用を行う
            if( hide ) { Root.currentRoot.HideContainer<Container>(); }

        }

        /// <summary>
        /// ボタンの種類
        /// </summary>
        public enum ButtonType
        {
            Positive = 1,
            Negative = 2
        }

    }

}
