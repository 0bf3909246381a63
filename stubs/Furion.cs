// Stand-in for Furion (not served by NuGet here): only the members this program uses.
namespace Furion
{
    public static class App
    {
        // The current request, which AddHttpContextAccessor() makes every accessor see.
        public static HttpContext HttpContext => new HttpContextAccessor().HttpContext;
    }
}

namespace Furion.DynamicApiController
{
    public class DynamicApiControllerAttribute : ControllerAttribute
    {
    }
}

namespace Microsoft.AspNetCore.Mvc
{
    public class ApiDescriptionSettingsAttribute : ApiExplorerSettingsAttribute
    {
        public ApiDescriptionSettingsAttribute(string group)
        {
            this.GroupName = group;
        }
    }
}

namespace Furion.Logging
{
    public static class Log
    {
        public static void Information(string message) => Console.WriteLine(message);
    }
}

namespace Furion.Authorization { }
namespace Furion.DataEncryption { }
namespace Furion.DependencyInjection { }
namespace Furion.FriendlyException { }
namespace Furion.RemoteRequest.Extensions { }
