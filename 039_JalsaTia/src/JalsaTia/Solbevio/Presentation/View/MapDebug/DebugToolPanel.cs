/*
 * Keeps the force-number buttons in sync: given the newly forced number, it highlights each button
 * whose number matches and dims the rest.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Solbevio.Presentation.View.MapDebug
{
    public class DebugToolPanel : MonoBehaviour, IView
    {
        [SerializeField]
        private ButtonForceSet[] buttonForceSets;

        private ButtonForceSet[] ButtonForceSets => buttonForceSets;

        public void OnChangeForceNumber(int num)
        {
            foreach (var e in ButtonForceSets)
            {
                e.ChangeVisible(e.ForceNumber == num);
            }
        }
    }
}
