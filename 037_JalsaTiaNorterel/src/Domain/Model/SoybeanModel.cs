/*
 * Immutable domain form of a soybean, built by SoybeanTranslator; the constructor sets every
 * property and PrimaryId returns Id.
 */
using CAFU.Core.Domain.Model;
using CAFU.Flow.Utility;
using UnityEngine;

namespace JalsaTia.Norterel.Domain.Model
{
    public class SoybeanModel : IModel, IPrimaryId
    {
	    public SoybeanModel(int id, Sprite sprite, bool isCorrect)
	    {
		    Id = id;
		    Sprite = sprite;
		    IsCorrect = isCorrect;
	    }

	    public int Id { get; private set; }

	    public Sprite Sprite { get; private set; }
	    public bool IsCorrect { get; private set; }

	    public int PrimaryId => Id;
    }
}

namespace JalsaTia.Norterel.Domain.View { }
