// Namespaces that 002's files import but that hold none of the types those files use;
// declared here so the imports resolve.
namespace zalveRen.Core.UDF.Attributes.FormFieldPriority { }
namespace zalveRen.Core.UDF.Enums { }
namespace zalveRen.Core.UDF.Models.Forms { }
namespace zalveRen.Core.Validation { }
