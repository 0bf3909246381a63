// Imported by GlobalUsings.cs; this part of the program uses no type from them.
namespace CALNELIA.AppCore { }
namespace CALNELIA.AppCore.Authorization { }
namespace CALNELIA.AppCore.DbContexts { }
