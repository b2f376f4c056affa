using CAFU.Core.Domain.UseCase;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Domain.Model;

namespace JalsaTia.Life.Domain.UseCase
{
    /// <summary>
    /// 支払いのユースケースクラス。
    /// </summary>
    public class PaymentUseCase : IPaymentUseCase
    {
        public SceneName GetNextSceneName(int point)
        {
            // Only a point strictly above MAX_PLAY_COUNT skips to Finish; a point equal to it still
            // goes on to RewardStamp.
            return point > Constants.MAX_PLAY_COUNT ? SceneName.Finish : SceneName.RewardStamp;
        }

        private void Initialize()
        {
        }

        /// <summary>
        /// 支払いのユースケースのファクトリークラス。
        /// </summary>
        public class Factory : DefaultUseCaseFactory<PaymentUseCase>
        {
            /// <summary>
            /// The base setup runs first and the empty Initialize is still called, so later setup
            /// can be added there.
            /// </summary>
            protected override void Initialize(PaymentUseCase instance)
            {
                base.Initialize(instance);

                instance.Initialize();
            }
        }
    }
}
