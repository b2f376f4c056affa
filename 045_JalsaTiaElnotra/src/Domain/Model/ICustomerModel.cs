using CAFU.Core.Domain.Model;
using JalsaTia.Elnotra.Domain.Enumerates;
using UniRx;

namespace JalsaTia.Elnotra.Domain.Model
{
	/// <summary>
	/// お客モデルのインターフェース
	/// </summary>
	public interface ICustomerModel : IModel
	{
		/// <summary>
		/// お客タイプ
		/// </summary>
		CustomerType CustomerType { get; }
		
		/// <summary>
		/// アバターモデル
		/// </summary>
		IAvatarModel AvatarModel { get; }
		
		/// <summary>
		/// 注文する寿司のモデル
		/// </summary>
		ISushiModel OrderSushiModel { get; set; }
	}
}
