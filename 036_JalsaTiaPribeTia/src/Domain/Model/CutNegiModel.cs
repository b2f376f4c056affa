/*
 * Holds two reactive integers for the negi-cut game, both starting at 0. The getters hand out the
 * same instances, so any holder can set Value and notify every subscriber.
 */
using UniRx;
using CAFU.Core.Domain.Model;
using JalsaTia.PribeTia.Application.Enumerate;

namespace JalsaTia.PribeTia.Domain.Model
{
	public class CutNegiModel : IModel
	{
		/// <summary>ネギカットのスコア</summary>
		private ReactiveProperty<int> cutNegiScore = new ReactiveProperty<int>();
		/// <summary>現在のネギカットのボタンの判定</summary>
		private ReactiveProperty<int> currentCutNegiStock = new ReactiveProperty<int>();

		/// <summary>ネギカットのスコア</summary>
		public ReactiveProperty<int> CutNegiScore => cutNegiScore;
		/// <summary>現在のネギカットのボタンの判定</summary>
		public ReactiveProperty<int> CurrentCutNegiStock => currentCutNegiStock;
	}
}
