using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Dalrevel.Domain.UseCase
{
    /// <summary>
    /// Remembers by name which screens or hints have already been shown.
    /// </summary>
    public interface IShownStatusUseCase : IUseCase
    {
        /// <summary> 指定Nameが表示済みかどうか </summary>
        bool HasShown(string name);

        /// <summary> 表示した事を記録する </summary>
        void Show(string name);
    }
}
