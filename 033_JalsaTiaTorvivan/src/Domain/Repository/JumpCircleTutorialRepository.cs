/*
 * Tracks whether the jump-circle tutorial has been watched. GetTutorialEntity wraps the stored
 * flag in a new JumpCircleTutorialEntity, and WatchTutorial only ever writes true, so nothing here
 * can clear the flag. The nested Factory fills the store from its static Instance.
 */
using CAFU.Core.Domain.Repository;
using JalsaTia.Torvivan.Data.DataStore.Preference.JumpCircleTutorial;
using JalsaTia.Torvivan.Data.Entity;

namespace JalsaTia.Torvivan.Domain.Repository
{
    public class JumpCircleTutorialRepository : IRepository
    {
        ITutorialDataStore TutorialDataStore
        {
            get;
            set;
        }

        public IJumpCircleTutorialEntity GetTutorialEntity()
        {
            return new JumpCircleTutorialEntity(this.TutorialDataStore.GetWatchedTutorial());
        }

        public void WatchTutorial()
        {
            this.TutorialDataStore.SetWatchedTutorial(true);
        }

        public class Factory : DefaultRepositoryFactory<JumpCircleTutorialRepository>
        {
            protected override void Initialize(JumpCircleTutorialRepository instance)
            {
                base.Initialize(instance);
                instance.TutorialDataStore = JalsaTia.Torvivan.Data.DataStore.Preference.JumpCircleTutorial.TutorialDataStore.Instance;
            }
        }
    }
}
