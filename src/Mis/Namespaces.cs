// Namespaces that the pages name in a using directive and that hold no class of their own.
namespace Mis.Model { }
namespace Mis.Lib.Helpers { }
namespace Mis.Lib.Common { }
namespace Mis.Lib.Web { }
namespace Mis.Web.Helpers { }
