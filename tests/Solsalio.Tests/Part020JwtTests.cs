using System;
using System.Text;
using Tortara.Framework.WebAPI.Authentication.Shared.Utils;
using Xunit;

namespace Solsalio.Tests
{
    public class Part020JwtTests
    {
        private static string Unsigned(string payloadJson)
        {
            return Part("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "." + Part(payloadJson) + ".";
        }

        private static string Part(string json)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(json)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        [Fact]
        public void TheUserIdIsTheProfileIdClaimOfTheAccessToken()
        {
            string token = Unsigned("{\"sub\":\"jdoe\",\"profile_id\":\"1207\",\"site_id\":\"3\"}");

            Assert.Equal("jdoe", JWTDecoder.DecodeJWT(token).Subject);
            Assert.Equal("1207", IAMLoginHelper.PullUserIDFromJWT(token));
        }

        [Theory]
        [InlineData("{\"sub\":\"jdoe\"}")]
        [InlineData("{\"profile_id\":[\"1\",\"2\"]}")]
        public void ATokenWithoutExactlyOneProfileIdIsRefused(string payload)
        {
            Assert.ThrowsAny<Exception>(() => IAMLoginHelper.PullUserIDFromJWT(Unsigned(payload)));
        }

        [Fact]
        public void AMalformedTokenThrows()
        {
            Assert.ThrowsAny<Exception>(() => JWTDecoder.DecodeJWT("not-a-token"));
        }
    }
}
