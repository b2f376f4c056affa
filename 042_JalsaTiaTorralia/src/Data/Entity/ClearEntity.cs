using CAFU.Generics.Data.Entity;

namespace JalsaTia.Torralia.Data.Entity
{
    /// <summary>
    ///     クリアエンティティ
    /// </summary>
    public class ClearEntity : GenericEntity
    {
        /// <summary>
        ///     全消去
        /// </summary>
        public bool All;
    }
}
