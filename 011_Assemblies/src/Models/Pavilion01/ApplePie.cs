/*
 * Keeps apple pie data in a lazily created single instance: a bake count and a fixed table of
 * eleven decorations, each an index from 1 to 11 with a position. The constructor runs an empty
 * Initialize, so bakeCount starts at 0, and Clear sets it back to 0.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ZennoVik;

namespace Models.Pavilion01
{
	/// <summary>
	/// アップルパイのデータ
	/// </summary>
	public class ApplePie : Base
    {
		/// <summary>デコレーションのデータ。</summary>
        public struct DecoData
		{
            /// <summary>インデックス。</summary>
            public int index;
            
            /// <summary>位置。</summary>
            public Vector2 position;
            
            /// <summary> Initializes a new instance of the <see cref="DecoData"/> struct. </summary>
            /// <param name="index"> Index.</param>
            /// <param name="position"> 位置.</param>
            public DecoData(int index, Vector2 position)
			{
                // The struct constructor must assign both fields before it returns, so it sets
                // them in order.
                this.index = index;
                this.position = position;
            }
        }
        
        #region フィールド
        
        /// <summary>焼いた回数。</summary>
        public int bakeCount;
		
		/// <summary>デコレーション一覧</summary>
        public static readonly List<DecoData> DECO_LIST = new List<DecoData>()
        {
            new DecoData(1, new Vector2(0, 350)),
            new DecoData(2, new Vector2(0, 250)),
            new DecoData(3, new Vector2(-300, 200)),
            new DecoData(4, new Vector2(280, 220)),
            new DecoData(5, new Vector2(360, 0)),
            new DecoData(6, new Vector2(-350, -20)),
            new DecoData(7, new Vector2(220, 100)),
            new DecoData(8, new Vector2(-230, 100)),
            new DecoData(9, new Vector2(130, -140)),
            new DecoData(10, new Vector2(-20, -50)),
            new DecoData(11, new Vector2(-130, -130))
        };
		
		/// <summary> シングルトンインスタンス。</summary>
        private static ApplePie _instance = null;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// The constructor is private, so instance is the only way to get an object.
        /// </summary>
        private ApplePie()
        {
            Initialize();
        }
        #endregion
        
        #region プロパティ

        /// <summary>
        /// シングルトンインスタンスを取得
        /// </summary>
        public static ApplePie instance
		{
            get
            {
                // Creates the object on first access and returns the same one afterwards.
                if (_instance == null)
                {
                    _instance = new ApplePie();
                }
                return _instance;
            }
        }
		#endregion
        
        #region メソッド

        /// <summary>
        /// Sets nothing, so field defaults, such as 0 for bakeCount, stand after construction.
        /// </summary>
        private void Initialize() {
        }

        /// <summary>
        /// 削除
        /// </summary>
        public void Clear()
        {
            // Only the bake count is reset; DECO_LIST is static and readonly and stays the same.
            bakeCount = 0;
        }
        #endregion
    }
}
