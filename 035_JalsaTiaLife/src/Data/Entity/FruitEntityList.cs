/*
 * List type holding fruit entities through the generic scriptable-object entity list.
 */
using CAFU.Generics.Data.Entity;


namespace JalsaTia.Life.Data.Entity
{
    public class FruitEntityList : ScriptableObjectGenericEntityList<FruitEntity>
    {

    }
}
