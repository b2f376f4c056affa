/*
 * Hands out number area models: each call to GetNewNumberAreaModel builds a fresh model through
 * the default model factory, so callers never share one instance and the use case keeps no state
 * of its own.
 */
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Life.Domain.Model;

namespace JalsaTia.Life.Domain.UseCase
{
    /// <summary>
    /// 数字エリアのユースケースクラス。
    /// </summary>
    public class NumberAreaUseCase : INumberAreaUseCase
    {
        public INumberAreaModel GetNewNumberAreaModel()
        {
            return new DefaultModelFactory<NumberAreaModel>().Create();
        }

        /// <summary>
        /// 数字エリアのユースケースクラスのファクトリークラス。
        /// </summary>
        public class Factory : DefaultUseCaseFactory<NumberAreaUseCase>
        {
            protected override void Initialize(NumberAreaUseCase instance)
            {
                base.Initialize(instance);
            }
        }
    }
}
