/*
 * Declares an internal model holding the correct word observably, so subscribers see each change.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Brinenex.Domain.Model
{
    internal interface ISelectedWordModel : IModel
    {
        /// <summary>
        /// 正解単語
        /// </summary>
        /// <returns></returns>
        ReactiveProperty<IWordModel> WordModel { get; set; }
    }
}
