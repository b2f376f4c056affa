// Stand-in for what prefab files hold: a placeholder prefab carries the script StandIn.Prefabs.ScriptOf names for its path.
using System;

namespace StandIn
{
    public static class Prefabs
    {
        // The script class a prefab at a Resources path holds, or null; none unless a host or test says.
        public static Func<string, Type> ScriptOf = path => null;

        internal static UnityEngine.GameObject Create(string path)
        {
            var go = new UnityEngine.GameObject(System.IO.Path.GetFileName(path));
            var script = ScriptOf(path);
            if (script != null) { go.SetActive(false); go.AddComponent(script); }
            return go;
        }
    }
}
