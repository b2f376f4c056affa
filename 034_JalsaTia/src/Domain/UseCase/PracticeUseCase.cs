/*
 * Holds a single practice-mode flag in memory; it starts false and is neither persisted nor
 * observable, so readers must poll it.
 */
using CAFU.Core.Domain.UseCase;

namespace Domain.UseCase
{
    /// <inheritdoc />
    public class PracticeUseCase : IPracticeUseCase
    {
        public class Factory : DefaultUseCaseFactory<PracticeUseCase>
        {
            protected override void Initialize(PracticeUseCase instance)
            {
                base.Initialize(instance);
            }
        }


        public bool PracticeMode
        {
            get;
            set;
        }
    }
}
