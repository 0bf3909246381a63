/*
 * Exposes two anonymous GET endpoints under wechat/official-account/. The jssdk action builds a
 * JS-SDK config for a page URL: it gets an access token from the token manager, trades that token
 * for a ticket, then has the API client sign the URL-decoded address. Any exception in those steps
 * is logged and returned as a 401 response. The logout action hands the current request context to
 * the authentication service provider and reports success once it finishes.
 */
using CALNELIA.AppCore.Authentication;
using Furion.Logging;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using CALNELIA.AppWechat;
using CALNELIA.AppWechat.Authentication;
using SKIT.FlurlHttpClient.Wechat.Api;
using System.Threading.Tasks;
using System.Web;
using System;

namespace CALNELIA.AppWechatAuth.SingleApp.Controllers;

[DynamicApiController]
[Route("wechat/official-account/")]
[ApiDescriptionSettings("WechatApi")]
public class WechatOfficialAccountController
{
    private readonly IAuthenticationServiceProvider AuthenticationServiceProvider;
    private readonly AbsWechatOfficialAccountAuthService WechatOfficialAccountAuthService;
    private readonly WechatApiClient WechatApiSdk;
    private readonly WechatOfficialAccountAccessTokenManager AccessTokenManager;

    public WechatOfficialAccountController(
        AbsWechatOfficialAccountAuthService service,
        IAuthenticationServiceProvider authenticationServiceProvider,
        WechatApiClient wechatApiClient,
        WechatOfficialAccountAccessTokenManager wechatOfficialAccountAccessTokenManager)
    {
        this.WechatOfficialAccountAuthService = service;
        this.WechatApiSdk=wechatApiClient;
        this.AuthenticationServiceProvider = authenticationServiceProvider;
        this.AccessTokenManager=wechatOfficialAccountAccessTokenManager;
    }

    /// <summary>
    /// 获取微信js授权的签名包
    /// url，必须传入有效且具有访问权限的微信公众号的H5网页(必需与微信公众平台的 JS 安全域名一致！)
    /// </summary>
    [AllowAnonymous]
    [HttpGet("jssdk")]
    public async Task<IActionResult> WxJsSdk(string url)
    {
        //传入的url应该是 context.Request.Scheme + "://" + context.Request.Host.Value + context.Request.Path.Value + context.Request.QueryString.Value
        //跨域方式，url可以是任意url，但会造成访问用户授权关系不匹配!!
        try
        {
            // The ticket request needs this token, so the two awaits must run in this order.
            var accessToken = await AccessTokenManager.GetToken();
            var ticket = await AccessTokenManager.GetTicket(accessToken);
            // The URL is decoded before signing, so callers may pass it percent-encoded; the
            // signature is computed over the decoded string.
            var config = WechatApiSdk.GenerateParametersForJSSDKConfig(ticket, HttpUtility.UrlDecode(url));
            return new OkObjectResult(config);
        }
        catch (Exception ex)
        {
            Log.Information("微信分享报错"+ex.Message);
            // Failures in fetching the token, fetching the ticket or signing all become a 401 with
            // this fixed message; only the exception's message text is logged.
            return new UnauthorizedObjectResult("微信分享接口报错！");
        }
    }

    [AllowAnonymous]
    [HttpGet("auth/logout")]
    public async Task<IActionResult> AuthLogout()
    {
        //微信退出，应该是客户端掉用openapi退出，退出不了的话用客户端的退出
        await AuthenticationServiceProvider.Logout(App.HttpContext);
        // The success message is returned only after the provider's logout completes; exceptions
        // from the logout call are not caught here.
        return new OkObjectResult("退出成功！");
    }

}
