/*
 * Builds an udon model from three entity functions. The image pair supplies name and sprite; the
 * type and size pairs each supply key, icon and clip.
 */
using System;
using CAFU.Core.Domain.Translator;
using JalsaTia.PribeTia.Application.Enumerate;
using UnityEngine;
using JalsaTia.PribeTia.Data.Entity.Udon;
using JalsaTia.PribeTia.Domain.Model;

namespace JalsaTia.PribeTia.Domain.Translator
{
	public class UdonTranslator : IModelTranslator<Func<UdonImageEntity>, Func<UdonTypeEntity>, Func<UdonSizeEntity>, IUdonModel>
	{
		public IUdonModel Translate(
			Func<UdonImageEntity> entity1,
			Func<UdonTypeEntity> entity2,
			Func<UdonSizeEntity> entity3)
		{
			// Each lambda calls its entity function again on every property read.
			return new UdonModel(
				() => entity1().Key,
				() => entity1().Value,
				() => entity2().Key,
				() => entity2().Value.UdonTypeIcon,
				() => entity2().Value.UdonTypeClip,
				() => entity3().Key,
				() => entity3().Value.UdonSizeIcon,
				() => entity3().Value.UdonSizeClip
			);
		}
	}
}
