/*
 * Moves a GradingStep forward by incrementing its underlying integer, which assumes the step
 * values are consecutive. EachRank is the last step, and NextStep on it returns EachRank.
 */
namespace JalsaTia.Solbevio.Application.Enumerates
{
    public static class GradingStepExtension
    {
        public static bool IsLastStep(this GradingStep step)
        {
            return step == GradingStep.EachRank;
        }

        public static GradingStep NextStep(this GradingStep step)
        {
            if (step.IsLastStep()) { return step; }

            var index = (int)step;

            return (GradingStep)(++index);
        }
    }
}
