/*
 * Contract for two lists of audio clips, support voices and fight voices.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.Model
{
	public interface IWrapMotherVoicesModel : CAFU.Core.Domain.Model.IModel
	{
        IList<AudioClip> SupportVoices { get; }
        IList<AudioClip> FightVoices { get; }
    }
}
