/*
 * Holds a single shared, lazily created object carrying the shooting-star setting for transitions,
 * which starts as None.
 */
using UnityEngine;

namespace Models.Common
{
    public class Transition : Base
	{
        /// <summary>
        /// Chooses a shooting-star mode; the default field value and Initialize both use None.
        /// </summary>
        public enum UseShootingStar
        {
            Random50,
            Random25,
            Random75,
            Always,
            None
        }

        #region フィールド
        private static Transition _instance = null;
        private UseShootingStar _useShootingStar = UseShootingStar.None;
        #endregion

        #region コンストラクタ
        private Transition()
        {
            Initialize();
        }
        #endregion

        #region プロパティ
        public UseShootingStar useShootingStar
        {
            get { return _useShootingStar; }
            set { _useShootingStar = value; }
        }

        public static Transition instance
        {
            get
            {
                // Creates the object on first access, and the private constructor runs Initialize.
                if (_instance == null)
                {
                    _instance = new Transition();
                }
                return _instance;
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Puts the setting back to None; callers can use it to clear a previous choice.
        /// </summary>
        public void Initialize()
        {
            _useShootingStar = UseShootingStar.None;
        }
        #endregion
    }
}
