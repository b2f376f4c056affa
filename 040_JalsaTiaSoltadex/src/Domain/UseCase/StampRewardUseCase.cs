/*
 * Classifies a stamp count by its last decimal digit into one of four situations, and offers three
 * yes/no checks on the result. IsFirst, IsHalf and IsLast each call the same private classifier
 * and compare its answer with one enum value, so the class keeps no state and calls may come in
 * any order.
 */
using CAFU.Core.Domain.UseCase;

namespace JalsaTia.Soltadex.Domain.UseCase
{

    /// <summary>
    /// スタンプリワードユースケース
    /// </summary>
    public class StampRewardUseCase : IStampRewardUseCase
    {

        private enum Situation
        {
            First = 0,  //最初
            Half,       //半分
            Last,       //最後
            Nothing,    //何も渡さない
        }

        /// <summary>
        /// 与えられたスタンプの数から、それが最初かどうか判定するメソッド
        /// </summary>
        /// <param name="stampCount">スタンプの数</param>
        /// <returns></returns>
        public bool IsFirst(int stampCount)
        {
            var situation = GetSituationByStampCount(stampCount);
            return situation == Situation.First;
        }

        /// <summary>
        /// 与えられたスタンプの数から、半分かどうか判定するメソッド
        /// </summary>
        /// <param name="stampCount">スタンプの数</param>
        /// <returns></returns>
        public bool IsHalf(int stampCount)
        {
            var situation = GetSituationByStampCount(stampCount);
            return situation == Situation.Half;
        }

        /// <summary>
        /// 与えられたスタンプの数から、それが最後かどうか判定するメソッド
        /// </summary>
        /// <param name="stampCount">スタンプの数</param>
        /// <returns></returns>
        public bool IsLast(int stampCount)
        {
            var situation = GetSituationByStampCount(stampCount);
            return situation == Situation.Last;
        }

        /// <summary>
        /// 与えられた数から状況を判断するメソッド
        /// </summary>
        /// <param name="stampCount">スタンプの数</param>
        /// <returns>判定した状況</returns>
        private Situation GetSituationByStampCount(int stampCount)
        {
            var situation = Situation.Nothing;

            // The pattern repeats every ten stamps: 1, 11 and 21 give First; 5 and 15 give Half;
            // 10 and 20 give Last; other digits give Nothing. For a negative count C# keeps the
            // sign of the remainder, so -1 % 10 is -1 and the count falls to Nothing.
            switch (stampCount % 10)
            {
                case 1:
                    situation = Situation.First;
                    break;
                case 5:
                    situation = Situation.Half;
                    break;
                // A count of zero also lands here, so IsLast(0) is true.
                case 0:
                    situation = Situation.Last;
                    break;
                default:
                    break;
            }
            return situation;
        }

        public new class Factory : DefaultUseCaseFactory<StampRewardUseCase> { }
    }
}
