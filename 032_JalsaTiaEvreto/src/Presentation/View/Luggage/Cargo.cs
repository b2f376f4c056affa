using UnityEngine.EventSystems;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Evreto.Domain.Model;

namespace JalsaTia.Evreto.Presentation.View.Luggage
{
    /// <summary>
    /// カートのView。
    /// </summary>
    public class Cargo : UIBehaviour, IButtonView
    {
        /// <summary>
        /// 道具袋を追加する。
        /// </summary>
        /// <param name="luggageSetModel">道具袋モデル。</param>
        public void AddLuggage(ILuggageSetModel luggageSetModel) => CAFU.Core.Presentation.View.ViewExtension.AddChildView<LuggageSet, ILuggageSetModel>(transform, luggageSetModel.Prefab, luggageSetModel);
    }
}
