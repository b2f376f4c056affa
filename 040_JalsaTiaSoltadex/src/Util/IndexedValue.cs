/*
 * Pairs a value with its position, as WithIndexed emits it.
 */
namespace JalsaTia.Soltadex.Util
{
  public class IndexedValue<TValue>
  {
    public IndexedValue(int index, TValue value)
    {
      Index = index;
      Value = value;
    }

    public int Index { get; set; }

    public TValue Value { get; set; }
  }
}
