/*
 * Holds a pool of avatar parts with shared avatar info, and narrows it down to one assembled
 * avatar. Filter and Randomize leave the pool as it is and return a new pool over a new list with
 * the same Info, so the calls can be chained. For example, a pool can be filtered, then shuffled,
 * then assembled. Assembly takes the first part it finds on each layer, so the order left by
 * earlier calls decides which part is used.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Model;
using JalsaTia.Common.Avatar.Domain.Filter;
using JalsaTia.Common.Avatar.Domain.Filter.Generator;
using ExtraCollection;
using ExtraLinq;
using UnityEngine;

namespace JalsaTia.Common.Avatar.Domain.Model
{
	public class AvatarPartsPoolModel
	{
		/// <summary>
		/// Uses a fresh AvatarInfoModel when no info is given.
		/// </summary>
		public AvatarPartsPoolModel(List<IAvatarPartsModel> list)
			: this(list, new AvatarInfoModel())
		{
		}

		/// <summary>
		/// Stores the list as given, without copying it, so later changes to that list show through
		/// this pool.
		/// </summary>
		public AvatarPartsPoolModel(List<IAvatarPartsModel> list, IAvatarInfoModel info)
		{
			PartsList = list;
			Info      = info;
		}

		public List<IAvatarPartsModel> PartsList { get; private set; }

		public IAvatarInfoModel Info { get; private set; }

		/// <summary>
		/// Rebuilt on every read from the sprite parts only; two sprite parts with the same GUID
		/// make ToDictionary throw.
		/// </summary>
		public IDictionary<string, Sprite> SpriteMap =>
			SpriteModels
				.ToDictionary(it => it.Sprite.GUID, it => it.Sprite.Sprite);

		private IEnumerable<AvatarSpriteModel> SpriteModels =>
			PartsList
				.OfType<AvatarSpriteModel>();

		public AvatarPartsPoolModel Filter(IFilter filter)
		{
			// Each part is passed to the filter along with the pool's Info; ToList fixes the
			// result, so the new pool does not run the filter again.
			var filtered =
				PartsList
					.Where(it => filter.Filter(it, Info));

			return
				new AvatarPartsPoolModel(filtered.ToList(), Info);
		}

		public AvatarPartsPoolModel Filter(IFilterGenerator generator)
		{
			// The generator receives this pool, so the filter it builds can depend on the parts
			// and info present now.
			var filter = generator.Generate(this);

			return
				Filter(filter);
		}

		public AvatarPartsPoolModel Randomize()
		{
			// Copies the Shuffle result into a new list for the new pool.
			var randomized =
				PartsList.Shuffle()
					.ToList();

			return
				new AvatarPartsPoolModel(randomized, Info);
		}

		public AvatarModel Assembly()
		{
			// Each single-sprite layer takes the first matching part, or null if there is none.
			// Cast needs the first part on a layer to be of the expected model type, or it throws
			// InvalidCastException. HairColor falls back to the default value when there is no
			// colour part. Faces keeps every face part, one FaceModel each, and is an empty array
			// when there are none.
			var avatarModel =
				new AvatarModel
				{
					Info = Info,
					Hair =
						PartsList
							.Where(it => it.Layer == Application.Enumerate.LayerType.Hair)
							.Cast<AvatarSpriteModel>()
							.FirstOrDefault()
							?.Sprite,
					HairAccessory =
						PartsList
							.Where(it => it.Layer == Application.Enumerate.LayerType.HairAccessory)
							.Cast<AvatarSpriteModel>()
							.FirstOrDefault()
							?.Sprite,
					HairColor =
						PartsList
							.Where(it => it.Layer == Application.Enumerate.LayerType.HairColor)
							.Cast<AvatarColorModel>()
							.FirstOrDefault()
							?.Color
							?? default,
					Body =
						PartsList
							.Where(it => it.Layer == Application.Enumerate.LayerType.Body)
							.Cast<AvatarSpriteModel>()
							.FirstOrDefault()
							?.Sprite,
					BodyClothes =
						PartsList
							.Where(it => it.Layer == Application.Enumerate.LayerType.BodyClothes)
							.Cast<AvatarSpriteModel>()
							.FirstOrDefault()
							?.Sprite,
					Arm =
						PartsList
							.Where(it => it.Layer == Application.Enumerate.LayerType.Arm)
							.Cast<AvatarSpriteModel>()
							.FirstOrDefault()
							?.Sprite,
					ArmClothes =
						PartsList
							.Where(it => it.Layer == Application.Enumerate.LayerType.ArmClothes)
							.Cast<AvatarSpriteModel>()
							.FirstOrDefault()
							?.Sprite,
					ArmLeft =
						PartsList
							.Where(it => it.Layer == Application.Enumerate.LayerType.ArmLeft)
							.Cast<AvatarSpriteModel>()
							.FirstOrDefault()
							?.Sprite,
					ArmRight =
						PartsList
							.Where(it => it.Layer == Application.Enumerate.LayerType.ArmRight)
							.Cast<AvatarSpriteModel>()
							.FirstOrDefault()
							?.Sprite,
					LegRight =
						PartsList
							.Where(it => it.Layer == Application.Enumerate.LayerType.LegRight)
							.Cast<AvatarSpriteModel>()
							.FirstOrDefault()
							?.Sprite,
					LegLeft =
						PartsList
							.Where(it => it.Layer == Application.Enumerate.LayerType.LegLeft)
							.Cast<AvatarSpriteModel>()
							.FirstOrDefault()
							?.Sprite,
					Head =
						PartsList
							.Where(it => it.Layer == Application.Enumerate.LayerType.Head)
							.Cast<AvatarSpriteModel>()
							.FirstOrDefault()
							?.Sprite,
					Hip =
						PartsList
							.Where(it => it.Layer == Application.Enumerate.LayerType.Hip)
							.Cast<AvatarSpriteModel>()
							.FirstOrDefault()
							?.Sprite,
					Faces =
						PartsList
							.Where(it => it.Layer == Application.Enumerate.LayerType.Face)
							.Cast<AvatarFaceModel>()
							.Select(it => new FaceModel(it.Sprite, it.FaceType))
							.ToArray(),
					FaceAccessory =
						PartsList
							.Where(it => it.Layer == Application.Enumerate.LayerType.FaceAccessory)
							.Cast<AvatarSpriteModel>()
							.FirstOrDefault()
							?.Sprite,
				};

			return
				avatarModel;
		}
	}
}
