/*
 * Models the shop staff member as a lazily created singleton that carries a StaffType and a
 * StaffStatus. Together, the type and status give the sprite-sheet path, the image name inside
 * that sheet and the voice-clip name. Changing either one through ChangeStatus or Reset changes
 * what those getters return on the next read. The constructor calls Reset, so the first instance
 * already has a random type and Normal status.
 */
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Utilities;
using Models.Pavilion01.Enumerates;

namespace Models.Pavilion01
{
    /// <summary>
    /// スタッフの蚭定モデル
    /// </summary>
    public class Staff : Base
    {
        #region Fields (static)

        // コンストラクタは onAwakeシングルトン管理
        private static Staff _instance;
        /// <summary>
        /// Maps each staff type to the word put into voice file names; only A and B have entries.
        /// </summary>
        private static Dictionary<StaffType, string> fileNameSuffixMap;

        #endregion


        #region Fields (public)

        public StaffType type;
        public StaffStatus status;

        #endregion


        #region Constructors

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private Staff()
        {
            Reset();
        }

        #endregion


        #region Properties

        /// <summary>
        /// シングルトン管理のインスタンス
        /// </summary>
        public static Staff instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Staff();
                }
                return _instance;
            }
        }

        /// <summary>
        /// スプライトシートの名称の取埗
        /// </summary>
        /// <value>スプライトシートの名称</value>
        public string spriteSheetName
        {
            get { return "Pavilion01/Shop/{0}/Staff{1}".Sprintf(Pavilion01.SEASON, this.type); }
        }

        /// <summary>
        /// スプライトシート内の画像の名称の取埗
        /// </summary>
        /// <value>スプライトシート内の画像の名称</value>
        public string imageName
        {
            // Example: type A with a status whose integer value is 3 gives staff_A_03, since the
            // D2 field writes the status number in two digits.
            get { return "staff_{0}_{1:D2}".Sprintf(this.type, (int)this.status); }
        }

        #endregion


        #region Public methods

        /// <summary>
        /// スタッフの状態の倉曎
        /// </summary>
        /// <param name="status">スタッフの状態</param>
        public void ChangeStatus(StaffStatus status)
        {
            this.status = status;
        }

        /// <summary>
        /// 音声ファむル名の生成
        /// </summary>
        /// <param name="audioClipName">元ずなる音声ファむル名</param>
        /// <returns>実際に再生する音声ファむル名</returns>
        public string CreateVoiceName(string audioClipName)
        {
            // The indexer throws KeyNotFoundException for any type missing from fileNameSuffixMap.
            // Example: type B with clip hello gives staff_girl_hello.
            return "staff_{0}_{1}".Sprintf(fileNameSuffixMap[type], audioClipName);
        }

        /// <summary>
        /// リセット
        /// </summary>
        public void Reset()
        {
            // The type is drawn afresh on each call, so a reset staff member may come back as the
            // same type or the other one.
            type = Enumerate.GetRandom<StaffType>();
            status = StaffStatus.Normal;
        }

        #endregion


        #region Static Constructors

        /// <summary>
        /// 静的コンストラクタ
        /// </summary>
        static Staff()
        {
            {
                fileNameSuffixMap = new Dictionary<StaffType, string>();
                fileNameSuffixMap.Add(StaffType.A, "boy");
                fileNameSuffixMap.Add(StaffType.B, "girl");
            }
        }

        #endregion
    }
}
