/*
 * Exposes a stamp count that is fixed at 0; the use case reads no data, and its Factory only runs
 * the empty Initialize.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;

namespace JalsaTia.Life.Domain.UseCase
{
    /// <summary>
    /// スタンプをめくるで取得するユースケースクラス。
    /// </summary>
    public class StampUseCase : IStampUseCase
    {
        public int StampCount { get { return 0; } }

        private void Initialize()
        {
        }

        public class Factory : DefaultUseCaseFactory<StampUseCase>
        {
            protected override void Initialize(StampUseCase instance)
            {
                base.Initialize(instance);

                instance.Initialize();
            }
        }
    }
}
