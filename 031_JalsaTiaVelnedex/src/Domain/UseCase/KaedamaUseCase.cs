/*
 * Keeps a simple counter: Add raises KaedamaCount by one and Reload sets it back to zero, and only
 * this class can change the count.
 */
namespace JalsaTia.Velnedex.Domain.UseCase
{

    public class KaedamaUseCase : CAFU.Core.Domain.UseCase.IUseCase
    {
        public class Factory : CAFU.Core.Domain.UseCase.DefaultUseCaseFactory<KaedamaUseCase>
        {
            protected override void Initialize(KaedamaUseCase instance)
            {
                base.Initialize(instance);
            }
        }

        public KaedamaUseCase()
        {
        }

        /// <summary>
        /// Starts at zero before any Reload, as the int default.
        /// </summary>
        public int KaedamaCount { get; private set; }

        /// <summary>
        /// リロード処理
        /// </summary>
        public void Reload()
        {
            KaedamaCount = 0;
        }

        /// <summary>
        /// カウントを加算します
        /// </summary>
        public void Add()
        {
            KaedamaCount++;
        }
    }
}
