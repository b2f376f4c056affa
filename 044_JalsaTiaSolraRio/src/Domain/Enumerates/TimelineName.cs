/*
 * Declares one nested enum for each SceneName member, named without the underscore
 * (DispenseOintment_Finish becomes DispenseOintmentFinish). Each enum lists that scene's timeline
 * steps in declaration order.
 */
namespace JalsaTia.SolraRio.Domain.Enumerates
{
    public static class TimelineName
    {
        /// <summary>
        /// Step counts match the ointment status enums: three blue and three white squeezes, four
        /// mixes, and three encase steps against three packing steps.
        /// </summary>
        public enum DispenseOintment
        {
            Show,
            SqueezeBlue_1,
            SqueezeBlue_2,
            SqueezeBlue_3,
            SqueezeWhite_1,
            SqueezeWhite_2,
            SqueezeWhite_3,
            MixCream_1,
            MixCream_2,
            MixCream_3,
            MixCream_4,
            EncaseCream_1,
            EncaseCream_2,
            EncaseCream_3,
        }

        public enum DispenseOintmentFinish
        {
            Complete,
        }

        /// <summary>
        /// White and orange pours match the two PowderType values and come before the mixed step.
        /// </summary>
        public enum DispensePowder
        {
            Show,
            PourPowderWhite,
            PourPowderOrange,
            MixedPowder,
        }

        public enum DispensePowderFinish
        {
            Complete,
        }

        public enum DispensePowderPack
        {
            PowderFolder_Pre,
            PowderFolder
        }

        /// <summary>
        /// Each vessel gets a show step and two pours, matching the First and Second pour states,
        /// before the final fill.
        /// </summary>
        public enum DispenseSyrup
        {
            ShowCylinder,
            PourCylinder1,
            PourCylinder2,
            ShowContainer,
            PourContainer1,
            PourContainer2,
            FullfillSyrup,
        }

        public enum DispenseSyrupFinish
        {
            Complete,
        }

        public enum DispenseTablet
        {
            Show,
            TabletFolder
        }

        public enum DispenseTabletFinish
        {
            Complete,
        }

        public enum Dosage
        {
            Medicene_Pre,
            Dosage_Pre,
            Hide,
        }

        public enum DosageRecord
        {
            ShowRecordBook,
        }

        public enum Finish
        {
        }

        public enum Recept
        {
            Show,
            RecordBook,
            InterviewMedicine,
            InterviewAllergy
        }

        public enum ReceptPrescription
        {
            Prescription,
        }

        public enum Title
        {
            Show,
        }
    }
}
