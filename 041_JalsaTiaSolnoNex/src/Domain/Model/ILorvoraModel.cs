/*
 * Read-only data for one lorvora variety: a deformed sprite, a real sprite, and the flake's type,
 * color and particle texture.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Domain.Enumerates;
using UnityEngine;
using UniRx;

namespace JalsaTia.SolnoNex.Domain.Model
{
    public interface ILorvoraModel : IModel
    {
		LorvoraType LorvoraType { get; }

		Sprite DeformationImage { get;  }

		Sprite RealImage { get;  }

		FlakeType FlakeType { get;  }

		Color FlakeColor { get;  }

		Texture FlakeParticleImage { get;  }
    }
}
