// Stand-in for namespaces of outside code that files import and use nothing from. An empty
// namespace leaves no trace in an assembly, so this file is compiled into the game assembly too.
namespace UniRx.Async { }
namespace UnityEngine.Assertions { }
namespace UnityEngine.U2D { }
namespace Cysharp.Threading.Tasks { }
namespace Cysharp.Threading.Tasks.Linq { }
namespace DigitalRuby.Tween { }
namespace Unity.Linq { }
namespace umm { }
namespace UniqueModule.Base { }
namespace UnityEngine.iOS { }
namespace UnityEngine.Rendering { }
namespace UnityEngine.UI.Extensions { }
namespace UnityEngine.Serialization { }
namespace Scenario { }
namespace Cafu.Coroutine { }
