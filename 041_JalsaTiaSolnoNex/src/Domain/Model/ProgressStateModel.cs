/*
 * Tracks which person is current in the choose-lorvora, pour-lorvora and pour-milk steps, and
 * whether the package is open, as reactive properties. The three person properties start at Father
 * and the package starts Close. The getters return the same instances, so every subscriber sees
 * each change.
 */
using JalsaTia.SolnoNex.Domain.Enumerates;
using UniRx;

namespace JalsaTia.SolnoNex.Domain.Model
{
    public class ProgressStateModel : CAFU.Core.Domain.Model.IModel
    {
        readonly ReactiveProperty<PersonType> choiceLorvoraPerson = new ReactiveProperty<PersonType>(PersonType.Father);
        readonly ReactiveProperty<PersonType> pourLorvoraPerson = new ReactiveProperty<PersonType>(PersonType.Father);
        readonly ReactiveProperty<PersonType> pourMilkPerson = new ReactiveProperty<PersonType>(PersonType.Father);
        readonly ReactiveProperty<LorvoraPackageStatus> lorvoraPackageState = new ReactiveProperty<LorvoraPackageStatus>(LorvoraPackageStatus.Close);

        public ReactiveProperty<PersonType> ChoiceLorvoraPerson => choiceLorvoraPerson;
        public ReactiveProperty<PersonType> PourLorvoraPerson => pourLorvoraPerson;
        public ReactiveProperty<PersonType> PourMilkPerson => pourMilkPerson;
        public ReactiveProperty<LorvoraPackageStatus> LorvoraPackageState => lorvoraPackageState;
    }
}
