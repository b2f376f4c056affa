// The stand-in's own (not a Unity name): lets a host say what a prefab the repository lacks holds.
using System;

namespace StandIn
{
    public static class PrefabSource
    {
        // Given a Resources path, a prefab GameObject in place of the blank placeholder, or null.
        public static Func<string, UnityEngine.GameObject> Resolve;
    }
}
