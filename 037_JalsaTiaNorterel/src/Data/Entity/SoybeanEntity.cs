/*
 * Serializable record for one soybean; SoybeanTranslator copies its id, sprite and correctness
 * flag into a SoybeanModel.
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
	public class SoybeanEntity : IGenericEntity
	{
		public int Id;
		public Sprite Sprite;
		public bool IsCorrect;
	}
}
