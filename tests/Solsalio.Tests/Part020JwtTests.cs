/*
 * Tests JWT handling against tokens the test builds itself, with an "alg":"none" header and an
 * empty signature. Two tests check the claims: the subject comes from "sub" and the user id from
 * "profile_id". Another test feeds in text that is not a token at all. The last test lets an
 * expired access token go through GetValidToken while a relogin provider is in place on the
 * process-wide MasterAuthTokenSingleton, and restores the old provider afterwards.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared.Interfaces;
using Tortara.Framework.WebAPI.Authentication.Shared.LogIn;
using Tortara.Framework.WebAPI.Authentication.Shared.Utils;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// xUnit builds one Part041ServerStandIn for this whole class, and every test here shares it;
    /// its Url serves as the identity server address.
    /// </summary>
    public class Part020JwtTests : IClassFixture<Part041ServerStandIn>
    {
        private readonly Part041ServerStandIn server;

        public Part020JwtTests(Part041ServerStandIn server)
        {
            this.server = server;
        }

        /// <summary>The relogin dialog's part: a new login, with its tokens.</summary>
        private class Relogin : IReloginProvider
        {
            /// <summary>
            /// Every call returns a fresh login whose access token expires an hour after the call.
            /// </summary>
            public IdentityLoginUser PresentLogin() => new IdentityLoginUser { AccessToken = "new-access", RefreshToken = "new-refresh", AccessTokenExpires = DateTime.UtcNow.AddHours(1) };
        }

        private static string Unsigned(string payloadJson)
        {
            // The result has three dot-separated parts, header, payload and signature, and the
            // trailing dot leaves the signature part empty.
            return Part("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "." + Part(payloadJson) + ".";
        }

        private static string Part(string json)
        {
            // Makes base64url: the '=' padding is dropped and '+' and '/' become '-' and '_'; for
            // example "{}" is "e30=" in Base64 and "e30" here.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(json)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        [Fact]
        public void TheUserIdIsTheProfileIdClaimOfTheAccessToken()
        {
            string token = Unsigned("{\"sub\":\"jdoe\",\"profile_id\":\"1207\",\"site_id\":\"3\"}");

            Assert.Equal("jdoe", JWTDecoder.DecodeJWT(token).Subject);
            // The user id is the profile_id claim, not the sub claim.
            Assert.Equal("1207", IAMLoginHelper.PullUserIDFromJWT(token));
        }

        [Theory]
        [InlineData("{\"sub\":\"jdoe\"}")]
        [InlineData("{\"profile_id\":[\"1\",\"2\"]}")]
        public void ATokenWithoutExactlyOneProfileIdIsRefused(string payload)
        {
            // Covers a payload with no profile_id and one where profile_id is an array of two
            // values.
            Assert.ThrowsAny<Exception>(() => IAMLoginHelper.PullUserIDFromJWT(Unsigned(payload)));
        }

        [Fact]
        public void AMalformedTokenThrows()
        {
            // The input contains no dots, so it cannot split into the three JWT parts.
            Assert.ThrowsAny<Exception>(() => JWTDecoder.DecodeJWT("not-a-token"));
        }

        [Fact]
        public void ARefreshRefusedTakesTheTokensOfTheNewLogin()
        {
            // The expiry lies five minutes in the past, which sends GetValidToken down its refresh
            // path against the fixture's Url.
            var user = new IdentityLoginUser { AccessToken = "old-access", RefreshToken = "old-refresh", AccessTokenExpires = DateTime.UtcNow.AddMinutes(-5), IdentityAPIServer = server.Url, IdentityAPIServerRoutePrefix = "" };
            // The singleton is shared by the whole process, so the old provider is saved here and
            // put back in the finally block; otherwise later tests would still see Relogin.
            var saved = MasterAuthTokenSingleton.Instance.ReloginProvider;
            MasterAuthTokenSingleton.Instance.ReloginProvider = new Relogin();
            try
            {
                // Runs the call on the thread pool and blocks for its result; "new-access" can
                // only come from Relogin, and the next line shows the user object also took the
                // new refresh token.
                Assert.Equal("new-access", Task.Run(() => user.GetValidToken(IAMRefreshType.enuclient, user.RefreshToken)).Result);
                Assert.Equal("new-refresh", user.RefreshToken);
            }
            finally
            {
                MasterAuthTokenSingleton.Instance.ReloginProvider = saved;
            }
        }
    }
}
