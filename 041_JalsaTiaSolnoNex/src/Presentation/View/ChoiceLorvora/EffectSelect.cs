/*
 * Declares an empty MonoBehaviour view in the lorvora choice scene with no fields or behaviour of
 * its own.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;

namespace JalsaTia.SolnoNex.Presentation.View.ChoiceLorvora
{
    public class EffectSelect : MonoBehaviour, IView
    {
    }
}
