/*
 * Fetches an access token and, given that token, a ticket through the shared WechatApiClient. A
 * response without the value becomes an Exception whose message is the response's ErrorMessage.
 * Nothing is cached, so every call asks the client again.
 */
namespace CALNELIA.AppWechat;

public class WechatOfficialAccountAccessTokenManager
{
    private readonly WechatApiClient WechatApiSdk;

    public WechatOfficialAccountAccessTokenManager(WechatApiClient wechatApiClient)
    {
        this.WechatApiSdk = wechatApiClient;
    }

    public async Task<string> GetToken()
    {
        var response = await WechatApiSdk.ExecuteCgibinTokenAsync(new CgibinTokenRequest());
        return response.AccessToken ?? throw new Exception(response.ErrorMessage);
    }

    public async Task<string> GetTicket(string accessToken)
    {
        var response = await WechatApiSdk.ExecuteCgibinTicketGetTicketAsync(new CgibinTicketGetTicketRequest { AccessToken = accessToken });
        return response.Ticket ?? throw new Exception(response.ErrorMessage);
    }
}
