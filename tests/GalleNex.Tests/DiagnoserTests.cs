using System;
using System.IO;
using System.Linq;
using GalleNex.Diagnostics;
using Xunit;

namespace GalleNex.Tests
{
    // In the stand-ins collection: the report goes to the report folder the fixture sets.
    [Collection("stand-ins")]
    public class DiagnoserTests
    {
        [Theory]
        [InlineData(DiagnosisCategory.None, "Network & DNS|Ok", "B2C interactive sign-in|Ok", "ABLAS license query|Ok")]
        [InlineData(DiagnosisCategory.Success, "Loopback listener|Warning|Loopback works on only one stack", "B2C interactive sign-in|Ok", "ABLAS license query|Ok")]
        [InlineData(DiagnosisCategory.NetworkBlocked, "Network & DNS|Failed|3 probe(s) failed", "B2C interactive sign-in|Failed|MSAL client error: request_timeout")]
        [InlineData(DiagnosisCategory.TlsInspection, "Network & DNS|Warning|Reachable, but TLS cert looks unusual", "B2C interactive sign-in|Failed|MSAL client error: http_request_failed")]
        [InlineData(DiagnosisCategory.LoopbackBlocked, "Network & DNS|Ok", "Loopback listener|Failed|Loopback callback cannot be received", "B2C interactive sign-in|Failed|No AuthenticationResult returned")]
        [InlineData(DiagnosisCategory.SignInFailed, "Network & DNS|Ok", "B2C interactive sign-in|Failed|B2C service error: invalid_client")]
        [InlineData(DiagnosisCategory.AccountNotRegistered, "Network & DNS|Failed|1 probe(s) failed", "B2C interactive sign-in|Failed|B2C service error: access_denied|AADB2C99002: User does not exist.")]
        [InlineData(DiagnosisCategory.LicenseTokenRejected, "B2C interactive sign-in|Ok", "ABLAS license query|Failed|ABLAS returned a token but desktop validation would REJECT it: lifetime")]
        [InlineData(DiagnosisCategory.LicenseServiceUnreachable, "ABLAS health (no auth)|Failed|HttpRequestException — ABLAS unreachable", "B2C interactive sign-in|Ok", "ABLAS license query|Failed|HttpRequestException")]
        [InlineData(DiagnosisCategory.NoPaidSeat, "B2C interactive sign-in|Ok", "ABLAS license query|Warning|ABLAS issued a token, but LicenseType is 'Free' — no Plus/Expert seat assigned to this user")]
        [InlineData(DiagnosisCategory.Unknown, "Network & DNS|Ok", "System & proxy snapshot|Warning|Proxy could not be resolved")]
        public void Diagnose_MatchesTheFirstSignature(DiagnosisCategory expected, params string[] results)
        {
            Assert.Equal(expected, Diagnoser.Diagnose(results.Select(Result).ToList()).Category);
        }

        [Fact]
        public void Report_LeavesTheDiagnosisOutWhenNoPatternMatched()
        {
            var report = File.ReadAllText(ReportWriter.Write(new[] { Result("System & proxy snapshot|Warning|Proxy could not be resolved") }));

            Assert.DoesNotContain("DIAGNOSIS", report);
            Assert.Contains("[Warning] System & proxy snapshot", report);
        }

        [Fact]
        public void Report_SaysInWordsThatEveryCheckPassed()
        {
            var report = File.ReadAllText(ReportWriter.Write(new[] { Result("Network & DNS|Ok"), Result("B2C interactive sign-in|Ok") }));

            Assert.Contains("Category: None" + Environment.NewLine + "  All checks passed." + Environment.NewLine + "  Every check finished Ok", report);
        }

        // "Name|Status|Summary|Error message"
        private static CheckResult Result(string spec)
        {
            var parts = spec.Split('|');
            return new CheckResult
            {
                Name = parts[0],
                Status = (CheckStatus)Enum.Parse(typeof(CheckStatus), parts[1]),
                Summary = parts.Length > 2 ? parts[2] : "",
                Error = parts.Length > 3 ? new Exception(parts[3]) : null,
            };
        }
    }
}
