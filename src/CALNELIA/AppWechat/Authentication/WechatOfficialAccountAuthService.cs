/*
 * Memberless subclass that Program.cs supplies per request for
 * AbsWechatOfficialAccountAuthService.
 */
namespace CALNELIA.AppWechat.Authentication;

public class WechatOfficialAccountAuthService : AbsWechatOfficialAccountAuthService
{
}
