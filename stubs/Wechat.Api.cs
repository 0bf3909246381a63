// Stand-in for SKIT.FlurlHttpClient.Wechat.Api (not served by NuGet here) and for WeChat's server (not reachable): it answers locally.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;

namespace SKIT.FlurlHttpClient.Wechat.Api
{
    public class WechatApiClientOptions
    {
        public string AppId { get; set; }
        public string AppSecret { get; set; }
    }

    public class WechatApiClient
    {
        private readonly WechatApiClientOptions Options;
        private readonly ConcurrentDictionary<string, bool> IssuedTokens = new();

        public WechatApiClient(WechatApiClientOptions options)
        {
            this.Options = options;
        }

        public Task<CgibinTokenResponse> ExecuteCgibinTokenAsync(CgibinTokenRequest request)
        {
            // Only checks that both values are non-empty, whereas WeChat's server rejects any pair
            // that doesn't match a registered account.
            if (string.IsNullOrEmpty(Options.AppId) || string.IsNullOrEmpty(Options.AppSecret))
                return Task.FromResult(new CgibinTokenResponse { ErrorMessage = "invalid appid or appsecret" });
            var token = Guid.NewGuid().ToString("N");
            // Tokens stay valid for the life of this client, unlike WeChat's access tokens, which
            // expire after two hours.
            IssuedTokens[token] = true;
            return Task.FromResult(new CgibinTokenResponse { AccessToken = token });
        }

        public Task<CgibinTicketGetTicketResponse> ExecuteCgibinTicketGetTicketAsync(CgibinTicketGetTicketRequest request)
        {
            if (!IssuedTokens.ContainsKey(request.AccessToken))
                return Task.FromResult(new CgibinTicketGetTicketResponse { ErrorMessage = "invalid access_token" });
            return Task.FromResult(new CgibinTicketGetTicketResponse { Ticket = Guid.NewGuid().ToString("N") });
        }

        // WeChat's JS-SDK signature rule.
        public IDictionary<string, string> GenerateParametersForJSSDKConfig(string jsapiTicket, string url)
        {
            var timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
            var nonceStr = Guid.NewGuid().ToString("N");
            var signature = Convert.ToHexStringLower(SHA1.HashData(Encoding.UTF8.GetBytes($"jsapi_ticket={jsapiTicket}&noncestr={nonceStr}&timestamp={timestamp}&url={url}")));
            return new Dictionary<string, string> { ["appId"] = Options.AppId, ["timestamp"] = timestamp, ["nonceStr"] = nonceStr, ["signature"] = signature };
        }
    }
}

namespace SKIT.FlurlHttpClient.Wechat.Api.Models
{
    public class CgibinTokenRequest
    {
    }

    public class CgibinTokenResponse
    {
        public string AccessToken { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class CgibinTicketGetTicketRequest
    {
        public string AccessToken { get; set; }
    }

    public class CgibinTicketGetTicketResponse
    {
        public string Ticket { get; set; }
        public string ErrorMessage { get; set; }
    }
}
