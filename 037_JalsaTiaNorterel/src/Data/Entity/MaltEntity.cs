/*
 * Serializable record for one malt item; MaltTranslator copies every field one-for-one into a
 * MaltModel, whose PrimaryId is this Id.
 */
namespace JalsaTia.Norterel.Data.Entity
{
	using System;
	using CAFU.Core.Data.Entity;
	using CAFU.Generics.Data.Entity;
	using Application;
	using UnityEngine;
	using UnityModule;

	[Serializable]
	public class MaltEntity : IGenericEntity
	{
		public int Id;
		public Sprite Sprite;
		public Vector2 SpriteSize;
		public RuntimeAnimatorController RuntimeAnimatorController;
		public bool IsCorrect;
		public float Speed;
		public int Point;
		public MaltType Type;
	}
}
