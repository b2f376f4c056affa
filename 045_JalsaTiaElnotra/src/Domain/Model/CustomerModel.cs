/*
 * Groups a customer's type, avatar and ordered sushi into one model. The type and avatar are fixed
 * at construction, while the order can be swapped later.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Elnotra.Domain.Enumerates;

namespace JalsaTia.Elnotra.Domain.Model
{
    /// <summary>
    /// 客モデル
    /// </summary>
    public class CustomerModel : ICustomerModel
    {
        /// <summary>
        /// 客モデル
        /// </summary>
        /// <param name="customerType">タイプ</param>
        /// <param name="avatarModel">アバターモデル</param>
        /// <param name="orderSushiModel">注文寿司モデル</param>
        public CustomerModel(CustomerType customerType, IAvatarModel avatarModel, ISushiModel orderSushiModel)
        {
            CustomerType   = customerType;
            AvatarModel    = avatarModel;
            OrderSushiModel = orderSushiModel;
        }

        /// <summary>客タイプ</summary>
        public CustomerType CustomerType { get; }


        /// <summary>アバターモデル</summary>
        public IAvatarModel AvatarModel { get; }

        /// <summary>
        /// Unlike the other two properties, this one has a public setter, so any holder of the
        /// model can replace the order after construction.
        /// </summary>
        public ISushiModel OrderSushiModel { get; set; }
    }
}
