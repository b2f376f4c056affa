/*
 * List type holding drink entities through the generic scriptable-object entity list.
 */
using CAFU.Generics.Data.Entity;


namespace JalsaTia.Life.Data.Entity
{
    public class DrinkEntityList : ScriptableObjectGenericEntityList<DrinkEntity>
    {

    }
}
