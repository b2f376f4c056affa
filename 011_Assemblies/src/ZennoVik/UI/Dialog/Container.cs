/*
 * Root of a modal dialog and the single source of its layout. Callers set text, colors, margins,
 * callbacks and flags on the instance before it is built. Awake publishes the instance as a
 * static, so child parts can reach it during their own preparation. Prepare registers Escape to
 * close the dialog and requires both a message and a positive-button text. Perform creates
 * Background and then Content. Content and its children then call the Calculate methods, which
 * derive all sizes and positions from the texts, font sizes, margins and padding. Time.timeScale
 * is paused in Perform when requested and set back to 1 on destroy.
 */
using System;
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
    /// Dialog のコンテナクラス
    /// </summary>
    public class Container : ZennoVik.Assemblies.Core.Container
    {
        /// <summary>
        /// タイトル領域のマージン
        /// </summary>
        private static Vector2 MARGIN_TITLE = new Vector2( 60f, 30f );

        /// <summary>
        /// メッセージ領域のマージン
        /// </summary>
        private static Vector2 MARGIN_MESSAGE = new Vector2( 0f, 30f );

        /// <summary>
        /// ボタン領域のマージン
        /// </summary>
        private static Vector2 MARGIN_BUTTON = new Vector2( 60f, 30f );

        /// <summary>
        /// ダイアログの背景領域の余白
        /// </summary>
        private static Vector2 PADDING_CONTENT = new Vector2( 60f, 30f );

        /// <summary>
        /// Set by Awake. It holds the most recently woken dialog, which is the instance every child
        /// part reads through the static instance property.
        /// </summary>
        private static Container _instance = null;

        public const int FONT_SIZE_TITLE = 75;
        public const int FONT_SIZE_MESSAGE = 60;
        public const int FONT_SIZE_BUTTON = 60;

        private const float MAX_WIDTH = 1600f;
        private const float MIN_WIDTH_SINGLE = 740f;
        private const float MIN_WIDTH_DOUBLE = 1480f;
        private const float MAX_HEIGHT = 600f;
        private const int MAX_CHAR_LENGTH = 30;
        private const int MAX_LINE_NUMBER = 10;
        private const float LINE_HEIGHT_RATIO = 1.5f;

        /// <summary>
        /// All texts start empty rather than null, so the Length and IsNullOrEmpty checks in the
        /// layout code can read them without a null check.
        /// </summary>
        private string _textMessage = string.Empty;
        private string _textTitle = string.Empty;
        private string _textButtonPositive = string.Empty;
        private string _textButtonNegative = string.Empty;
        private Color _backgroundColor = Color.black;
        /// <summary>
        /// Defaults to 0, so the background is fully transparent unless a caller sets it.
        /// </summary>
        private float _backgroundAlpha;
        /// <summary>
        /// A font size of 0 means "unset". The getters below replace it with the matching
        /// FONT_SIZE_ constant on first read.
        /// </summary>
        private int _fontSizeTitle = 0;
        private int _fontSizeMessage = 0;
        private int _fontSizeButton = 0;
        /// <summary>
        /// A margin or padding of Vector2.zero means "unset". The getters replace it with the
        /// matching static default on first read, so an explicit zero margin cannot be kept.
        /// </summary>
        private Vector2 _marginMessage = Vector2.zero;
        private Vector2 _marginTitle = Vector2.zero;
        private Vector2 _marginButton = Vector2.zero;
        private Vector2 _paddingContent = Vector2.zero;
        private TextAnchor _textAnchorMessage = TextAnchor.MiddleCenter;
        private OnSingleTapButtonDelegate _onSingleTapButtonClose = null;
        private OnSingleTapButtonDelegate _onSingleTapButtonPositive = null;
        private OnSingleTapButtonDelegate _onSingleTapButtonNegative = null;
        private bool _showButtonClose = false;
        private bool _hasStopTimeScale = false;

        /// <summary>
        /// ダイアログの背景
        /// </summary>
        public Content content;

        /// <summary>
        /// 背景
        /// </summary>
        public Background background;

        /// <summary>
        /// ボタンタップイベントの戻り値として表示するダイアログを隠して欲しいかを問い合わせるデリゲート
        /// </summary>
        /// <returns>ダイアログを閉じる場合 true</returns>
        public delegate bool OnSingleTapButtonDelegate();

        //! @brief コンストラクタ
        public Container() : base() { }

        /// <summary>
        /// The setters of these properties only assign when the value differs, which ends in the
        /// same stored value as a plain assignment.
        /// </summary>
        public string textMessage
        {
            get { return _textMessage; }
            set
            {
                if( _textMessage != value ) { _textMessage = value; }
            }
        }

        public string textTitle
        {
            get { return _textTitle; }
            set
            {
                if( _textTitle != value ) { _textTitle = value; }
            }
        }

        public string textButtonPositive
        {
            get { return _textButtonPositive; }
            set
            {
                if( _textButtonPositive != value ) { _textButtonPositive = value; }
            }
        }

        public string textButtonNegative
        {
            get { return _textButtonNegative; }
            set
            {
                if( _textButtonNegative != value ) { _textButtonNegative = value; }
            }
        }

        public Color backgroundColor
        {
            get { return _backgroundColor; }
            set
            {
                if( _backgroundColor != value ) { _backgroundColor = value; }
            }
        }

        public float backgroundAlpha
        {
            get { return _backgroundAlpha; }
            set
            {
                if( _backgroundAlpha != value ) { _backgroundAlpha = value; }
            }
        }

        public int fontSizeTitle
        {
            get
            {
                // Lazily applies the default, for example 0 becomes 75 for the title. Assigning 0
                // through the setter therefore brings back the default.
                if( _fontSizeTitle == 0 ) { _fontSizeTitle = FONT_SIZE_TITLE; }
                return _fontSizeTitle;
            }
            set
            {
                if( _fontSizeTitle != value ) { _fontSizeTitle = value; }
            }
        }

        public int fontSizeMessage
        {
            get
            {
                if( _fontSizeMessage == 0 ) { _fontSizeMessage = FONT_SIZE_MESSAGE; }
                return _fontSizeMessage;
            }
            set
            {
                if( _fontSizeMessage != value ) { _fontSizeMessage = value; }
            }
        }

        public int fontSizeButton
        {
            get
            {
                if( _fontSizeButton == 0 ) { _fontSizeButton = FONT_SIZE_BUTTON; }
                return _fontSizeButton;
            }
            set
            {
                if( _fontSizeButton != value ) { _fontSizeButton = value; }
            }
        }

        public Vector2 marginMessage
        {
            get
            {
                // The check compares the whole vector. A value such as (0, 10) is kept as given,
                // while (0, 0) becomes the default (0, 30).
                if( Vector2.zero == _marginMessage ) { _marginMessage = MARGIN_MESSAGE; }
                return _marginMessage;
            }
            set
            {
                if( _marginMessage != value ) { _marginMessage = value; }
            }
        }

        public Vector2 marginTitle
        {
            get
            {
                if( Vector2.zero == _marginTitle ) { _marginTitle = MARGIN_TITLE; }
                return _marginTitle;
            }
            set
            {
                if( _marginTitle != value ) { _marginTitle = value; }
            }
        }

        public Vector2 marginButton
        {
            get
            {
                if( Vector2.zero == _marginButton ) { _marginButton = MARGIN_BUTTON; }
                return _marginButton;
            }
            set
            {
                if( _marginButton != value ) { _marginButton = value; }
            }
        }

        public Vector2 paddingContent
        {
            get
            {
                if( Vector2.zero == _paddingContent ) { _paddingContent = PADDING_CONTENT; }
                return _paddingContent;
            }
            set
            {
                if( _paddingContent != value ) { _paddingContent = value; }
            }
        }

        public TextAnchor textAnchorMessage
        {
            get { return _textAnchorMessage; }
            set
            {
                if( _textAnchorMessage != value ) { _textAnchorMessage = value; }
            }
        }

        public OnSingleTapButtonDelegate onSingleTapButtonClose
        {
            get { return _onSingleTapButtonClose; }
            set
            {
                if( _onSingleTapButtonClose != value ) { _onSingleTapButtonClose = value; }
            }
        }

        public OnSingleTapButtonDelegate onSingleTapButtonPositive
        {
            get { return _onSingleTapButtonPositive; }
            set
            {
                if( _onSingleTapButtonPositive != value ) { _onSingleTapButtonPositive = value; }
            }
        }

        public OnSingleTapButtonDelegate onSingleTapButtonNegative
        {
            get { return _onSingleTapButtonNegative; }
            set
            {
                if( _onSingleTapButtonNegative != value ) { _onSingleTapButtonNegative = value; }
            }
        }

        /// <summary>
        /// CloseボタンをDialog内に表示する場合 true
        /// </summary>
        public bool showButtonClose
        {
            get { return _showButtonClose; }
            set
            {
                if( _showButtonClose != value ) { _showButtonClose = value; }
            }
        }

        /// <summary>
        /// 表示中は時間停止する場合 true
        /// </summary>
        public bool hasStopTimeScale
        {
            get { return _hasStopTimeScale; }
            set
            {
                if( _hasStopTimeScale != value ) { _hasStopTimeScale = value; }
            }
        }

        /// <summary>
        /// インスタンスを返す
        /// </summary>
        public static Container instance { get { return _instance; } }

        /// <summary>
        /// Publishes this dialog before any child part runs its preparation, which depends on
        /// instance not being null.
        /// </summary>
        public override void Awake()
        {
            _instance = this;
        }

        //! @brief 事前構築処理
        public override void Prepare()
        {
            // This is registered before base.Prepare. Pressing Escape closes the dialog the same
            // way the close button does, but it skips every tap callback.
            Root.currentRoot.keyEventManager.RegisterKeyUpEventHandler( this, KeyCode.Escape, () =>
            {
                Root.currentRoot.HideContainer<Container>();
                return true;
            });
            base.Prepare();

            onPrepareDelegateList.Add( () => {
                // A dialog needs at least a message and a positive button. Without either one,
                // this check returns false.
                if( string.IsNullOrEmpty( textMessage ) || string.IsNullOrEmpty( textButtonPositive ) )
                {
                    return false;
                }
                return true;
            });
        }

        //! @brief 生成処理
        public override IEnumerator Perform()
        {
            yield return StartCoroutine( base.Perform() );

            // Background is created before Content.
            background = Instantiate<Background>();
            // The color and alpha are assigned after Instantiate returns, so they come from this
            // dialog's properties.
            background.color = backgroundColor;
            background.alpha = backgroundAlpha;

            content = Instantiate<Content>();

            // The pause applies only when hasStopTimeScale is true. The buttons use real-time
            // waits so they keep working while time is stopped.
            if( hasStopTimeScale ) { Time.timeScale = 0f; }
        }


        //! @brief ダイアログの領域の大きさを計算する
        public Vector2 CalculateSizeContent()
        {
            // The overall dialog size. Width is the larger of the message width and the button row
            // width, plus two message margins and two content paddings. Height stacks the optional
            // title, the message, the buttons and the paddings. For example, with default
            // settings, a message of size (740, 180), one button of (550, 150) and no title, the
            // width is 740 + 0 + 120 = 860 and the height is 180 + 60 + 150 + 60 + 60 = 510.
            Vector2 sizeMessage = CalculateSizeContentMessage();
            Vector2 sizeButton = CalculateSizeButton();

            float width = 0f;
            float height = 0f;

            // Button が 2 つある場合は横に並べるためサイズを調整する
            if( !string.IsNullOrEmpty( textButtonNegative ) )
            {
                // With two buttons, the row width is twice the button width plus four horizontal
                // button margins. For example, 550 × 2 + 60 × 4 = 1340.
                sizeButton.x *= 2f;
                sizeButton.x += marginButton.x * 4f;
            }

            // ダイアログの x のサイズは背景領域・ボタン領域を足した値が
            // 大きい方が採用する
            width += Mathf.Max( sizeMessage.x, sizeButton.x );
            width += marginMessage.x * 2f;
            width += paddingContent.x * 2f;

            // ダイアログの y のサイズは各領域を足した値とする
            if( !string.IsNullOrEmpty( textTitle ) )
            {
                // A title adds two vertical title margins plus one title font height. With the
                // defaults that is 60 + 75 = 135.
                height += marginTitle.y * 2f;
                height += fontSizeTitle;
            }
            height += sizeMessage.y;
            height += marginMessage.y * 2f;
            height += sizeButton.y;
            height += marginButton.y * 2f;
            height += paddingContent.y * 2f;

            return new Vector2( width, height );
        }

        //! @brief 背景領域のサイズを計算する
        public Vector2 CalculateSizeContentMessage()
        {

            // 改行の数を数える
            int quantityLine = textMessage.Length - textMessage.Replace( "\n", string.Empty ).Length + 1;

            // 改行コードを含む文字列からいちばん長い長さの改行文字を探す
            int quantityMaxLength = 0;
            // Line length is measured in characters and multiplied by the font size to estimate
            // width. This assumes each character is about one font size wide.
            foreach( string line in textMessage.Split( '\n' ) )
            {
                if( quantityMaxLength < line.Length )
                {
                    quantityMaxLength = line.Length;
                }
            }

            float width = 0f;
            // The minimum width is chosen by whether a negative-button callback is set, not by
            // whether the negative text is set.
            float minWidth = ( onSingleTapButtonNegative == null ? MIN_WIDTH_SINGLE : MIN_WIDTH_DOUBLE ) - ( marginMessage.x * 2 );
            float maxWidth = MAX_WIDTH - ( marginMessage.x * 2 );

            // 最大の長さを基準に背景領域の大きさを折り返し無しに設定できる場合
            if( ( quantityMaxLength * fontSizeMessage ) < minWidth )
            {
                width = minWidth;
            }
            // 最大の長さを基準に背景領域の大きさを折り返し無しに設定できない場合
            else if( ( quantityMaxLength * fontSizeMessage ) > maxWidth )
            {
                width = maxWidth;
            }
            // それ以外の場合
            else
            {
                width = ( quantityMaxLength * fontSizeMessage );
            }

            // At most 10 lines are counted, each 1.5 font sizes tall. For example, 2 lines at font
            // 60 give 180, and 12 lines are treated as 10, giving 900.
            float height = ( MAX_LINE_NUMBER < quantityLine ? MAX_LINE_NUMBER : quantityLine ) * fontSizeMessage * LINE_HEIGHT_RATIO;

            return new Vector2( width, height );
        }

        // ボタン領域のサイズを計算する
        public Vector2 CalculateSizeButton()
        {

            // 文字列の長さを調べる
            int quantityLength = Mathf.Max( _textButtonPositive.Length, _textButtonNegative.Length );

            // 文字数 + 絵文字(!)x2 の文字幅を取った値を x の長さとする
            float width = Mathf.Max( 550f, ( quantityLength + 4 ) * fontSizeButton );

            // height は フォントサイズ x 2.5 とする
            float height = fontSizeButton * 2.5f;

            return new Vector2( width, height );
        }

        //! @brief 領域の大きさを計算する
        public Vector3 CalculatePositionContentTitle()
        {
            // The position is measured from the dialog centre. The title centre is half the dialog
            // height, minus the title margin, half the title font size and the content padding.
            // For example, with a height of 645 and default values: 322.5 − 30 − 37.5 − 30 = 225.
            float px = 0;
            float py = 0;
            float pz = 0;

            // ダイアログのサイズを参照
            py += CalculateSizeContent().y / 2f;

            // ボーダーサイズ
            py -= marginTitle.y;

            // フォントサイズ
            py -= fontSizeTitle / 2f;

            // ダイアログ内のパディングを差し引く
            py -= paddingContent.y;

            return new Vector3( px, py, pz );
        }

        //! @brief メッセージ領域の大きさを計算する
        public Vector3 CalculatePositionContentMessage()
        {

            // The message centre is shifted up by half the space the buttons take below it. With a
            // title, it is shifted down by half the space the title takes above it. For example,
            // with no title: (60 + 150) / 2 = 105. With a default title: (210 − 135) / 2 = 37.5.
            float px = 0;
            float py = 0;
            float pz = 0;

            // ダイアログの開始地点から可変
            py += marginButton.y * 2;       // ボタンのマージン
            py += CalculateSizeButton().y;  // ボタンの大きさ
            if( !string.IsNullOrEmpty( textTitle ) )
            {
                // タイトルの下部に main が表示されている前提で算出する
                py -= marginTitle.y * 2;
                py -= fontSizeTitle;
            }
            py /= 2;

            return new Vector3( px, py, pz );
        }

        //! @brief ボタン領域の大きさを計算する
        //
        // 注意： このクラスは public であり Assembly であるが、他のクラスで用いられる可能性が
        // あるため、横幅が画面サイズに依存しては行けないので、注意
        public Vector3 CalculatePositionButton( Button.ButtonType buttonType )
        {
            // x stays 0 for a single button. With two buttons, each centre is half a button width
            // plus one button margin away from the middle. The positive button goes to +x and the
            // negative to −x; for example, 550 / 2 + 60 = ±335. y places the button row just above
            // the bottom padding. For example, with a height of 510: −255 + 30 + 75 + 30 = −120.
            float px = 0;
            float py = 0;
            float pz = 0;

            // Button が 2 種類存在する場合
            if( !string.IsNullOrEmpty( textButtonNegative ) )
            {
                // Button サイズをその場で収集
                px += CalculateSizeButton().x / 2;

                // Button のマージンを適応する
                px += marginButton.x;

                // Button を 0,0 地点の左右に増やす
                px *= buttonType == Button.ButtonType.Positive ? 1 : -1;
            }

            // ダイアログのサイズから足して空間を取る
            py -= CalculateSizeContent().y / 2;

            // ボタン部分のパーツを含めた領域に行くためにマージン
            py += marginButton.y;
            py += CalculateSizeButton().y / 2;

            // ダイアログの背景領域とボタンに行くためにパディングを設ける
            py += paddingContent.y;

            // ボタン部分を前面に集めるために適当に値を手持ってくる
            pz -= 20f;

            return new Vector3( px, py, pz );
        }

        //! @brief ClosバタンButtonの表示位置を計算する
        public Vector3 CalculatePositionButtonClose()
        {
            float px = 0;
            float py = 0;
            float pz = 0;

            // タイトルの一番前に表示する
            pz -= 40f;

            return new Vector3( px, py, pz );
        }

        /// <summary>
        /// Time.timeScale is set back to 1 whether or not this dialog paused time.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            Time.timeScale = 1f;
        }

    }
}
