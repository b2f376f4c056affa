/*
 * Advertisement placement codes for the title and finish screens; the title controller registers
 * its banner with the title code.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace JalsaTia.SolnoNex.Domain.Enumerates
{
    public static class Constants
    {
        public const string ADVERTISEMENT_PLACE_CODE_TITLE = "solnonex_title";

        public const string ADVERTISEMENT_PLACE_CODE_FINISH = "solnonex_finish";
    }
}
