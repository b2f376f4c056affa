/*
 * Groups enum members by scene in nested static classes, so each member is written fully
 * qualified, for example AnimatorParameterName.DispenseTablet.Guide.Show.
 */
namespace JalsaTia.SolraRio.Domain.Enumerates
{
    public static class AnimatorParameterName
    {
        public static class DispensePowder
        {
            /// <summary>
            /// MixPowder has idle and show states plus finger-over and finger-out members, valued 0
            /// to 3 in declaration order.
            /// </summary>
            public enum MixPowder
            {
                Idle,
                Show,
                OnFingerOver,
                OnFingerOut,
            }
        }

        public static class DispenseTablet
        {
            public enum Sample
            {
                Focus,
            }

            public enum Guide
            {
                Show,
                Hide,
            }

            public enum Tablet
            {
                Stop,
                Wait,
            }
        }

        public static class Dosage
        {
            public enum Circle
            {
                Correct,
                Incorrect,
            }
        }
    }
}
