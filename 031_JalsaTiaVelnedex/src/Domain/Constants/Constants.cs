/*
 * Collects fixed tuning numbers as constants, plus one read-only array.
 */
using UnityEngine;

namespace JalsaTia.Velnedex.Domain.Constants
{
    public static class Constants
    {
        /// <summary>
        /// BowlUseCase moves out of MixFinish only when KneadScore is strictly greater than this.
        /// </summary>
        public const float MIX_THRESHOLD = 200;
        public const float TIMER_START_SECOND = 25;
        public const float TIMER_THRESHOLD_SECOND = 2;
        public const float TIMER_GAUGE_HEIGHT = 900;
        
        public const int BOIL_FORCE_CLEAR_TURN = 3;

        /// <summary>
        /// Declared static readonly because C# does not allow const arrays.
        /// </summary>
        public static readonly float[] NOODLE_BOIL_STATE_WAIT_SECOND = { 4, 9, 14, 19 };

        public const float NOODLEMACHINE_HANDLE_SCORE_THRESHOLD = 150;
        public const float NOODLEMACHINE_CUT_SCORE_THRESHOLD = 10;
        public const float NOODLEMACHINE_PUT_SCORE_THRESHOLD = 100;
    }
}
