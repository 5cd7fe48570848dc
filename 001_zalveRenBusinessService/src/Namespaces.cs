// Namespaces that 001's files import but that hold none of the types those files use;
// declared here so the imports resolve.
namespace zalveRen.Business.Service.Lookup { }
namespace zalveRen.Core.Domain.Listings { }
namespace zalveRen.Core.Domain.Machine { }
namespace zalveRen.Core.Domain.Site { }
namespace zalveRen.Core.Domain.Users { }
namespace zalveRen.Core.Domain.WorkOrders { }
namespace zalveRen.Core.StaticData { }
