// Replaces the Realm package: namespaces the generated model files import without using any of
// their members; each holds one internal anchor so the imports resolve.
namespace Realms.Dynamic { internal static class NamespaceAnchor; }
namespace Realms.Helpers { internal static class NamespaceAnchor; }
namespace Realms.Logging { internal static class NamespaceAnchor; }
namespace Realms.Native { internal static class NamespaceAnchor; }
namespace Realms.Sync { internal static class NamespaceAnchor; }
namespace Realms.Sync.Exceptions { internal static class NamespaceAnchor; }
namespace Realms.Generated { internal static class NamespaceAnchor; }
