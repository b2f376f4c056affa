namespace JalsaTia.Galrodex.Domain.Model
{
    using CAFU.Core.Domain.Model;
    using JalsaTia.Galrodex.Domain.Enumerates;
    using UniRx;

    /// <summary>
    /// ジップロックアイテムカウントモデルクラス
    /// </summary>
    public class ZiplocItemCountModel : IZiplocItemCountModel, IModel
    {
        /// <summary>
        /// カウント
        /// </summary>
        public ReactiveProperty<int> Count { get; private set; } = new ReactiveProperty<int>(0);
    }
}
