/*
 * Works out which stamp card page a point total falls on and which scene follows the reward stamp
 * screen.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Domain.Repository;

namespace JalsaTia.Life.Domain.UseCase
{
    /// <summary>
    /// 報酬スタンプのユースケースクラス。
    /// </summary>
    public class RewardStampUseCase : IRewardStampUseCase
    {
        public int GetPage(int point)
        {
            // A page holds BOX_COUNT_FOR_ONE_PAGE boxes of NUMBER_COUNT_FOR_ONE_BOX numbers each.
            // With a page size of 10, point 0 gives page 1, 10 gives page 1, 11 gives page 2 and
            // 20 gives page 2, so an exact multiple stays on the page it filled.
            var countForOnePage = Constants.BOX_COUNT_FOR_ONE_PAGE * Constants.NUMBER_COUNT_FOR_ONE_BOX;
            if (point > 0 && point % countForOnePage == 0)
            {
                return point / countForOnePage;
            }
            return point / countForOnePage + 1;
        }

        public SceneName GetNextSceneName(int point, int card)
        {
            // For example, point 10 with card 3 goes to RewardStamp_Card, while point 12, card -1
            // or a point above MAX_PLAY_COUNT goes to Finish.
            if (point > Constants.MAX_PLAY_COUNT || card == -1 || point % 5 != 0)
            {
                return SceneName.Finish;
            }
            return SceneName.RewardStamp_Card;
        }

        private void Initialize()
        {
        }

        /// <summary>
        /// 報酬スタンプのユースケースクラスのファクトリークラス。
        /// </summary>
        public class Factory : DefaultUseCaseFactory<RewardStampUseCase>
        {
            protected override void Initialize(RewardStampUseCase instance)
            {
                base.Initialize(instance);

                instance.Initialize();
            }
        }
    }
}
