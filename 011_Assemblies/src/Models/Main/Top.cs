/*
 * Holds launch state for the main scene on a component derived from SingletonMonoBehaviour<Top>:
 * the selected pavilion name and a launch mode, plus six fixed town positions. Awake calls
 * Initialize, which resets the name to null and the mode to Splash, so values set before Awake are
 * lost when it runs.
 */
using System.Collections.Generic;
using UnityEngine;
using ZennoVik.Libraries;

namespace Models.Main
{
	public class Top : SingletonMonoBehaviour<Top>
	{
        /// <summary> 起動モード </summary>
        public enum LaunchMode
        {
            /// <summary> スプラッシュ </summary>
            Splash,
            /// <summary> タイトル </summary>
            Title,
            /// <summary> メニュー </summary>
            Menu,
        }

        #region 定数

        /// <summary>
        /// 町の位置一覧
        /// </summary>
        public static readonly List<Vector2> TOWN_POSITION_LIST = new List<Vector2>()
        {
            new Vector2(-950, 180), new Vector2(-700, 180) ,new Vector2(-450, 180),   //1  2  3  左
            new Vector2(450, 180),  new Vector2(700, 180),   new Vector2(950, 180)   //4  5  6  右
        };
        #endregion

        #region フィールド
        /// <summary>
        /// Null means no pavilion has been selected yet.
        /// </summary>
        private string _selectedPavilionName = null;
        private LaunchMode _launchMode = LaunchMode.Splash;
        #endregion

        #region コンストラクタ
		public Top()
		{
		}
        #endregion

        #region プロパティ
        public string selectedPavilionName
        {
            get { return _selectedPavilionName; }
            set { _selectedPavilionName = value; }
        }

        public LaunchMode launchMode
        {
            get
            {
                return _launchMode;
            }
            set
            {
                // Assigns only on a change; with no other side effect here, the result equals a
                // plain assignment.
                if(_launchMode != value)
                {
                    _launchMode = value;
                }
            }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// Overrides the base Awake without calling it, and only resets the state.
        /// </summary>
        override public void Awake()
        {
            Initialize();
        }

        public void Initialize()
        {
            _selectedPavilionName = null;
            _launchMode = LaunchMode.Splash;
        }
        #endregion
    }
}
