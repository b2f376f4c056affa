// Stand-in for Unity's UnityEngine.AnimatorOverrideController: wraps a controller and keeps the clips put in place of the named ones.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        private readonly Dictionary<string, AnimationClip> overrides = new Dictionary<string, AnimationClip>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimationClip this[string name] { get => overrides.TryGetValue(name, out var clip) ? clip : null; set => overrides[name] = value; }
    }
}
