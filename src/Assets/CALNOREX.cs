// The maker's own library CALNOREX: no member of it is used, only its namespaces are imported.
namespace CALNOREX.Extensions { }
namespace CALNOREX.Log { }
namespace CALNOREX.Tween { }
namespace CALNOREX.Resource { }
