/*
 * Memberless abstract base, resolved per request as WechatOfficialAccountAuthService.
 */
namespace CALNELIA.AppWechat.Authentication;

public abstract class AbsWechatOfficialAccountAuthService
{
}
