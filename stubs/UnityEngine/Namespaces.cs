// Stand-in for Unity: namespaces that the game's scripts import but use nothing from. Not the real thing.
namespace UnityEngine.UI { internal static class NamespaceMarker { } }
namespace UnityEngine.EventSystems { internal static class NamespaceMarker { } }
namespace UnityEngine.Rendering { internal static class NamespaceMarker { } }
namespace UnityEngine.Networking { internal static class NamespaceMarker { } }
namespace UnityEngine.Animations { internal static class NamespaceMarker { } }
namespace UnityEngine.InputSystem.UI { internal static class NamespaceMarker { } }
namespace UnityEngine.InputSystem.XR { internal static class NamespaceMarker { } }
namespace TMPro { internal static class NamespaceMarker { } }
namespace PixelCrushers { internal static class NamespaceMarker { } }
namespace PixelCrushers.DialogueSystem { internal static class NamespaceMarker { } }
