/*
 * Udon model that stores eight getter delegates, one per property. Each property read invokes its
 * delegate afresh with no caching, so values follow whatever the translator's entity functions
 * return at that moment.
 */
using System;
using CAFU.Core.Domain.Model;
using JalsaTia.PribeTia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.PribeTia.Domain.Model
{
	public class UdonModel : IUdonModel
	{
		private readonly Func<UdonName> getUdonName;
		private readonly Func<Sprite> getUdonImage;
		private readonly Func<UdonType> getUdonType;
		private readonly Func<Sprite> getUdonTypeIcon;
		private readonly Func<AudioClip> getUdonTypeClip;
		private readonly Func<UdonSize> getUdonSize;
		private readonly Func<Sprite> getUdonSizeIcon;
		private readonly Func<AudioClip> getUdonSizeClip;

		/// <summary>
		/// Argument order is the only guard. Three Sprite getters (image, type icon and size icon)
		/// and two AudioClip getters share types, so a swap still compiles. UdonTranslator passes
		/// the image entity's Value second and the type entity's icon fourth.
		/// </summary>
		public UdonModel(
			Func<UdonName> _getUdonName,
			Func<Sprite> _getUdonImage,
			Func<UdonType> _getUdonType,
			Func<Sprite> _getUdonTypeIcon,
			Func<AudioClip> _getUdonTypeClip,
			Func<UdonSize> _getUdonSize,
			Func<Sprite> _getUdonSizeIcon,
			Func<AudioClip> _getUdonSizeClip
		)
		{
			// The delegates are stored unchecked. A null or throwing delegate fails at its
			// property's first read, not here.
			getUdonName = _getUdonName;
			getUdonImage = _getUdonImage;
			getUdonType = _getUdonType;
			getUdonTypeIcon = _getUdonTypeIcon;
			getUdonTypeClip = _getUdonTypeClip;
			getUdonSize = _getUdonSize;
			getUdonSizeIcon = _getUdonSizeIcon;
			getUdonSizeClip = _getUdonSizeClip;
		}

		/// <summary>うどんの名前</summary>
		public UdonName UdonName => getUdonName();
		/// <summary>うどんのイメージ</summary>
		public Sprite UdonImage => getUdonImage();
		/// <summary>うどんのタイプ</summary>
		public UdonType UdonType => getUdonType();
		/// <summary>うどんのタイプ確認アイコン</summary>
		public Sprite UdonTypeIcon => getUdonTypeIcon();
		/// <summary>うどんの種類確認オーディオ</summary>
		public AudioClip UdonTypeClip => getUdonTypeClip();
		/// <summary>うどんのサイズ</summary>
		public UdonSize UdonSize => getUdonSize();
		/// <summary>うどんのサイズ確認アイコン</summary>
		public Sprite UdonSizeIcon => getUdonSizeIcon();
		/// <summary>うどんのサイズ確認オーディオ</summary>
		public AudioClip UdonSizeClip => getUdonSizeClip();
	}
}
