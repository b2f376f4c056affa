/*
 * Declares the tutorial use case. Load reads its TutorialModel, HasWatched reports whether the
 * tutorial was seen, and SaveAsWatched records that it has been.
 */
#region Namespace
using CAFU.Core.Domain.UseCase;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Repository;
#endregion

namespace JalsaTia.Solbevio.Domain.UseCase
{
    /// <summary>
    /// チュートリアルのユースケース
    /// </summary>
    public interface ITutorialUseCase : IUseCase
    {
        TutorialModel Model { get;}

        /// <summary>
        /// チュートリアルを見たかどうか
        /// </summary>
        bool HasWatched();

        void Load();

        void SaveAsWatched();
    }
}
