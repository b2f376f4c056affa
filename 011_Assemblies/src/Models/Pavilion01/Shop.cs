/*
 * Holds the shop state as a lazily created singleton whose phase starts at
 * ContainerShopPhase.ReserveBefore. It also keeps a static table from CakeType to a ReservedCake
 * carrying that cake's image name. The static constructor fills the table before any member of
 * Shop is first used, so reservedCakeMap is ready even if instance is never read.
 */
using System.Collections.Generic;
using ZennoVik;
using Models.Pavilion01.Enumerates;

namespace Models.Pavilion01
{
    /// <summary>
    /// お店のモデル
    /// </summary>
    public class Shop : Base
    {
        #region Fields (public)

        /// <summary>
        /// Set to ReserveBefore when the singleton is built; as a public field it can be reassigned
        /// from anywhere, with no notification.
        /// </summary>
        public ContainerShopPhase phase;

        #endregion


        #region Fields (static)

        private static Shop _instance;
        public static Dictionary<CakeType, ReservedCake> reservedCakeMap;

        #endregion


        #region Constructors

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private Shop()
        {
            Initialize();
        }

        #endregion


        #region Properties

        /// <summary>
        /// シングルトン管理のインスタンス
        /// </summary>
        public static Shop instance
        {
            get
            {
                // Built on first read and reused afterwards; nothing here resets it, so phase
                // keeps its last assigned value for the rest of the run.
                if (_instance == null)
                {
                    _instance = new Shop();
                }
                return _instance;
            }
        }

        #endregion


        #region Private methods

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            phase = ContainerShopPhase.ReserveBefore;
        }

        #endregion


        #region Classes

        public class ReservedCake
        {
            // ケーキタイプ
            public CakeType type { get; set; }

            // 画像名
            public string imageName { get; set; }


            public ReservedCake(CakeType type, string imageName)
            {
                this.type = type;
                this.imageName = imageName;
            }
        }

        #endregion


        #region Static Constructors

        static Shop()
        {
            {
                // Dictionary.Add throws on a repeated key, so each CakeType can appear only once.
                // Special follows the same naming pattern but points at reserved_cake_07.
                reservedCakeMap = new Dictionary<CakeType, ReservedCake>();
                reservedCakeMap.Add(CakeType.Cake08, new ReservedCake(CakeType.Cake08, "reserved_cake_08"));
                reservedCakeMap.Add(CakeType.Cake09, new ReservedCake(CakeType.Cake09, "reserved_cake_09"));
                reservedCakeMap.Add(CakeType.Cake10, new ReservedCake(CakeType.Cake10, "reserved_cake_10"));
                reservedCakeMap.Add(CakeType.Special, new ReservedCake(CakeType.Special, "reserved_cake_07"));
            }
        }

        #endregion
    }
}
