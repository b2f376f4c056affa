// Stand-in's own: the component a prefab under Resources holds, for prefabs (scene data, not in the repository) that carry one.
using System;

namespace StandIn
{
    public static class Prefabs
    {
        /// <summary>
        /// Given a Resources path, the component class its prefab holds, or null for a blank prefab.
        /// The host and tests set it for the parts whose prefabs are named after their classes.
        /// </summary>
        public static Func<string, Type> ComponentOf;
    }
}
