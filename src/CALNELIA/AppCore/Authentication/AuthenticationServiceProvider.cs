/*
 * Signs the request out of the default scheme, which Program.cs sets to cookies.
 */
using Microsoft.AspNetCore.Authentication;

namespace CALNELIA.AppCore.Authentication;

public class AuthenticationServiceProvider : IAuthenticationServiceProvider
{
    public async Task Logout(HttpContext context)
    {
        await context.SignOutAsync();
    }
}
