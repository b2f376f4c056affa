/*
 * Adds no members; AssetBundle uses its instance to run coroutines.
 */
namespace ZennoVik.Libraries
{
	public class Coroutiner : SingletonMonoBehaviour<Coroutiner>
	{
	}
}
