// Namespaces that 004's files import but that hold none of the types those files use;
// declared here so the imports resolve.
namespace zalveRen.Business.Service.Error { }
namespace zalveRen.Business.Service.Module { }
namespace zalveRen.Business.Service.General { }
namespace zalveRen.Core.Module.Request { }
namespace zalveRen.Core.Domain.StockControl { }
namespace zalveRen.Core.Document { }
namespace zalveRen.Core.Common.Models { }
namespace zalveRen.Data.SQLProvider { }
namespace zalveRen.Core.Extention { }
