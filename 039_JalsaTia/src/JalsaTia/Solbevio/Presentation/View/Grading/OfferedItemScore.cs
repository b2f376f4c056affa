/*
 * Writes a fixed score of 5 into the attached text as "+5" on start, and nothing updates it
 * afterwards.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using UnityEngine.UI;
using TMPro;

namespace JalsaTia.Solbevio.Presentation.View.Grading
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class OfferedItemScore : MonoBehaviour, IView
    {
        void Start()
        {
            var score = 5;
            GetComponent<TextMeshProUGUI>().text = string.Format("+{0}", score.ToString());
        }
    }
}
