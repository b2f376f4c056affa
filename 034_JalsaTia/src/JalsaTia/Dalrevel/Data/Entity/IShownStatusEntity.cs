using CAFU.Core.Data.Entity;

namespace JalsaTia.Dalrevel.Data.Entity
{
    /// <summary>
    /// 表示済みパラメーターのエンティティクラスのインターフェース。
    /// 出現したかどうかの記憶を保存するためのデータを作る
    /// </summary>
    public interface IShownStatusEntity : IEntity
    {
        /// <summary> 出現したかどうかの結果 </summary>
        bool Shown { get; }
    }
}
