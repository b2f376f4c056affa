/*
 * Holds the square models from MasuMapData, keyed by int, and lists the positions of the squares
 * that carry the force-stop attribute.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Extensions;
using CAFU.StoreModel.Domain.Repository;
using CAFU.StoreModel.Domain.UseCase;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Domain.Model.Masu;
using JalsaTia.Solbevio.Util;
using JalsaTia.Solbevio.Util.Extension;
using UniRx;

namespace JalsaTia.Solbevio.Domain.UseCase
{
	/// <summary>
	/// マスマップユースケース.
	/// </summary>
	public class MasuMapUseCase : IMasuMapUseCase, IUseCase
	{
		/// <summary>
		/// マス順回り位置マップ.
		/// </summary>
		/// <value>The map.</value>
		public IDictionary<int, IMasuModel> ModelMap { get; private set; }

		public MasuMapUseCase()
		{
			// Nothing is loaded from a repository; the map comes straight from MasuMapData.
			ModelMap = MasuMapData.ModelMap;
		}

		/// <summary>
		/// 足が止まるマスの位置一覧を取得する.
		/// </summary>
		public int[] GetForceStopPositions()
		{
			// The result follows the enumeration order of the dictionary's Values and is not
			// sorted by position; if no square has the attribute, an empty array is returned.
			return ModelMap.Values
				.Where(it => it.HasAttribute<Model.Masu.MasuAttributeForceStop>())
				.Select(it => it.Position)
				.ToArray();
		}
	}
}
