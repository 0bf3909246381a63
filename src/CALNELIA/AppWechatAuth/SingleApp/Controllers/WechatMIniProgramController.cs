/*
 * Declares a dynamic API controller at route wechat/mini-program/ in the WechatApi group; having
 * no members, it serves no actions.
 */
using CALNELIA.AppCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using CALNELIA.AppWechat;
using SKIT.FlurlHttpClient.Wechat.Api;
namespace CALNELIA.AppWechatAuth.SingleApp.Controllers;

[DynamicApiController]
[Route("wechat/mini-program/")]
[ApiDescriptionSettings("WechatApi")]
public class WechatMIniProgramController
{
}
