/*
 * Sign-out contract; Program.cs resolves it to AuthenticationServiceProvider, one per request.
 */
namespace CALNELIA.AppCore.Authentication;

public interface IAuthenticationServiceProvider
{
    Task Logout(HttpContext context);
}
