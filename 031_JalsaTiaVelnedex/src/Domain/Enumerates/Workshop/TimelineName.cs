/*
 * Timeline names for the workshop scenes, one nested enum per scene. Boil has a Collect entry and
 * a Restart entry for each of the suffixes T, L, R and B. ChoiceBowl has Select and Pour entries
 * for each bowl type. NoodleMachine repeats three Noodle steps, a Cut and a Put three times before
 * Clear.
 */
namespace JalsaTia.Velnedex.Domain.Enumerates.Workshop
{
	public static class TimelineName
	{
		public enum Boil
		{
			Show, Collect_T, Collect_L, Collect_R, Collect_B, Restart_T, Restart_L, Restart_R, Restart_B, Clear
		}

		public enum ChoiceBowl
		{
			Show, Select_Red, Select_White, Pour_Red, Pour_White
		}

		public enum Eat
		{
			Show, Eat, Kaedama, Clear
		}

		public enum Knead
		{
			Show, PutFlour, FillWater, Mix1, Mix2, Clear
		}

		public enum NoodleMachine
		{
			Show, Noodle1, Noodle2, Noodle3, Cut1, Put1, Noodle4, Noodle5, Noodle6, Cut2, Put2,
			Noodle7, Noodle8, Noodle9, Cut3, Put3, Clear
		}

		public enum Step
		{
			Show, Step1, Step2, Step3, Step4, Clear
		}


		public enum StepFinish
		{
			Clear
		}

		public enum Topping
		{
			Show_Red, Show_White, Complete
		}
	}
}
