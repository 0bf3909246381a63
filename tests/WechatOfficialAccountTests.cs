/*
 * Runs the whole app in memory through a WebApplicationFactory shared by the class's tests. It
 * checks the JS-SDK config endpoint, its failure without an AppSecret, and logout, by their HTTP
 * replies.
 */
using System.Net;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace CALNELIA.Tests;

public class WechatOfficialAccountTests : IClassFixture<WebApplicationFactory<Program>>
{
    private const string JsSdkUrl = "/wechat/official-account/jssdk?url=https%3A%2F%2Fexample.com%2Fa";
    private readonly WebApplicationFactory<Program> Factory;

    public WechatOfficialAccountTests(WebApplicationFactory<Program> factory)
    {
        this.Factory = factory;
    }

    [Fact]
    public async Task JsSdkSignsThePage()
    {
        var config = await Factory.CreateClient().GetFromJsonAsync<Dictionary<string, string>>(JsSdkUrl);
        Assert.Equal("wx0000000000000001", config["appId"]);
        // Forty lowercase hex digits are SHA-1's 20 bytes, as the stub writes them.
        Assert.Matches("^[0-9a-f]{40}$", config["signature"]);
    }

    [Fact]
    public async Task JsSdkWithoutSecretIsUnauthorized()
    {
        // With an empty secret the stub's token call returns only an error message; the reply must
        // be 401 with "WeChat share interface error!".
        var client = Factory.WithWebHostBuilder(builder => builder.UseSetting("Wechat:AppSecret", "")).CreateClient();
        var response = await client.GetAsync(JsSdkUrl);
        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        Assert.Equal("微信分享接口报错！", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task LogoutClearsTheSignInCookie()
    {
        var response = await Factory.CreateClient().GetAsync("/wechat/official-account/auth/logout");
        Assert.Equal("退出成功！", await response.Content.ReadAsStringAsync());
        // Sign-out rewrites the .AspNetCore.Cookies cookie with an empty value, and exactly one
        // Set-Cookie header may appear.
        Assert.StartsWith(".AspNetCore.Cookies=;", response.Headers.GetValues("Set-Cookie").Single());
    }
}
