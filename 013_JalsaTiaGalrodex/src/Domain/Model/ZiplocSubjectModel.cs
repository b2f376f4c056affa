using CAFU.Core.Domain.Model;
using JalsaTia.Galrodex.Domain.Enumerates;

namespace JalsaTia.Galrodex.Domain.Model
{
    /// <summary>
    /// ジップロック対象モデル.
    /// </summary>
    public class ZiplocSubjectModel : ISingletonModel
    {
        /// <summary>
        /// ジップロックアイテム種類.
        /// </summary>
        public ZiplocItemType ItemType { get; set; }

        /// <summary>
        /// 正解ID.
        /// </summary>
        public int CorrectId { get; set; }

        /// <summary>
        /// モデル生成用の Factory.
        /// </summary>
        public class Factory : DefaultModelFactory<ZiplocSubjectModel>
        {
        }
    }
}
