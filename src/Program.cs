/*
 * Registers controllers, cookie sign-in as the default scheme, one app-wide WechatApiClient and
 * token manager, and per-request auth services. It then builds the app, maps controllers and runs.
 */
using CALNELIA.AppCore.Authentication;
using CALNELIA.AppWechat;
using CALNELIA.AppWechat.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddControllers();
builder.Services.AddHttpContextAccessor();
builder.Services.AddAuthentication(CookieAuthenticationDefaults.AuthenticationScheme).AddCookie();
// Binds the Wechat configuration section once, at startup; the tests override Wechat:AppSecret
// here.
builder.Services.AddSingleton(new WechatApiClient(builder.Configuration.GetSection("Wechat").Get<WechatApiClientOptions>()));
builder.Services.AddSingleton<WechatOfficialAccountAccessTokenManager>();
builder.Services.AddScoped<AbsWechatOfficialAccountAuthService, WechatOfficialAccountAuthService>();
builder.Services.AddScoped<IAuthenticationServiceProvider, AuthenticationServiceProvider>();
var app = builder.Build();
app.MapControllers();
app.Run();
