/*
 * Binds the shared watched-tutorial flag storage to the attendant tutorial's own key.
 */
namespace JalsaTia.Evreto.Domain.UseCase
{
    public class WatchedAttendantTutorialUseCase
        : WatchedTutorialUseCase<WatchedAttendantTutorialUseCase> 
    {
        protected override string WatchedKey
        {
            get { return "WatchedAttendantTutorial"; }
        }
    }
}
