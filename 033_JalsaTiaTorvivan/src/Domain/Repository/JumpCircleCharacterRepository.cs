/*
 * Wraps the jump-circle character data store. GetCharacterEntity reads the stored character into a
 * new CharacterEntity on each call, and SetCharacter writes a type straight back. The store
 * property is private and is set only by the nested Factory, so instances must come from that
 * Factory or the store stays null.
 */
using CAFU.Core.Domain.Repository;
using JalsaTia.Torvivan.Data.DataStore.Preference.JumpCircle;
using JalsaTia.Torvivan.Data.Entity;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;

namespace JalsaTia.Torvivan.Domain.Repository
{
    public class JumpCircleCharacterRepository : IRepository
    {
        ICharacterDataStore CharacterDataStore
        {
            get;
            set;
        }

        public ICharacterEntity GetCharacterEntity()
        {
            return new CharacterEntity(this.CharacterDataStore.GetCharacter());
        }

        public void SetCharacter(CharacterType characterType)
        {
            this.CharacterDataStore.SetCharacter(characterType);
        }

        public class Factory : DefaultRepositoryFactory<JumpCircleCharacterRepository>
        {
            protected override void Initialize(JumpCircleCharacterRepository instance)
            {
                base.Initialize(instance);
                // Set after base.Initialize, using the data store's static Instance.
                instance.CharacterDataStore = JalsaTia.Torvivan.Data.DataStore.Preference.JumpCircle.CharacterDataStore.Instance;
            }
        }
    }
}
