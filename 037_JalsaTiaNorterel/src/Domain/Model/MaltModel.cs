/*
 * Read-only domain form of a malt item, built by MaltTranslator from a MaltEntity. Every property
 * has a private setter that only the constructor assigns, so a model never changes after it is
 * created.
 */
using System;
using CAFU.Core.Domain.Model;
using CAFU.Flow.Utility;
using JalsaTia.Norterel.Application;
using UnityEngine;

namespace JalsaTia.Norterel.Domain.Model
{
    public class MaltModel : IModel,IPrimaryId
    {
	    public MaltModel(int id,Sprite sprite,Vector2 size, RuntimeAnimatorController animator, bool isCorrect, float speed, int point,MaltType type)
	    {
		    Id = id;
		    Sprite = sprite;
		    RuntimeAnimatorController = animator;
		    IsCorrect = isCorrect;
		    Speed = speed;
		    Point = point;
		    SpriteSize = size;
		    Type = type;
	    }

		public int Id { get; private set; }
		/// <summary>
		/// PrimaryId simply forwards Id, so two models built from entities with the same Id share a
		/// PrimaryId.
		/// </summary>
		public int PrimaryId => Id;
		
		public Sprite Sprite { get; private set; }
		
		public Vector2 SpriteSize { get; private set; }
		public RuntimeAnimatorController RuntimeAnimatorController { get; private set; }
		public bool IsCorrect { get; private set; }
		public float Speed { get; private set; }
		public int Point  { get; private set; }
		
		public MaltType Type { get; private set; }
	    
    }
}
