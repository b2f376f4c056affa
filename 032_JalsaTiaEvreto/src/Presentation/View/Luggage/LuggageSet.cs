/*
 * Serves as the child view that a cart builds from a luggage set model. At Start it moves itself
 * to the first sibling position, so siblings added later are drawn over it.
 */
using UniRx;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Domain.Model;

namespace JalsaTia.Evreto.Presentation.View.Luggage
{
    /// <summary>
    /// 道具袋セットのView。
    /// </summary>
    public class LuggageSet : UIBehaviour, IInjectableView<ILuggageSetModel>
    {
        /// <summary>
        /// モデル。
        /// </summary>
        private ILuggageSetModel luggageSetModel;

        /// <summary>
        /// モデルを注入する。
        /// </summary>
        public void Inject(ILuggageSetModel model)
        {
        }

        protected override void Start()
        {
            // 兄弟要素の先頭に移動し、他の要素より奥に表示されるようにしている
            transform.SetAsFirstSibling();
        }
    }
}
