using System;
using System.Collections.Generic;
using System.Linq;

namespace GalleNex.Diagnostics
{
    /// <summary>
    /// Turns the check results into one verdict. Failure signatures are tried in order, sign-in
    /// first (a licence query without a token tells nothing), then the licence service. A run in
    /// which every check is Ok is None (no banner; the report says so); sign-in and licence query
    /// both Ok with other warnings is a Success; failures that match no signature are Unknown.
    /// </summary>
    public static class Diagnoser
    {
        private const string NetworkName = "Network & DNS";
        private const string PingName = "ABLAS health (no auth)";
        private const string LoopbackName = "Loopback listener";
        private const string SignInName = "B2C interactive sign-in";
        private const string QueryName = "ABLAS license query";

        public static DiagnosisResult Diagnose(IReadOnlyList<CheckResult> results)
        {
            var network = Find(results, NetworkName);
            var ping = Find(results, PingName);
            var loopback = Find(results, LoopbackName);
            var signIn = Find(results, SignInName);
            var query = Find(results, QueryName);

            if (Is(signIn, CheckStatus.Failed))
            {
                var text = Text(signIn);
                if (Has(text, "cancel", "AADB2C90091"))
                    return Verdict(DiagnosisCategory.UserCanceled, "Sign-in was cancelled.",
                        "The sign-in window was closed or the run was cancelled before sign-in finished.",
                        DiagnosisAction.RetrySignIn);
                if (Has(text, "AADB2C99002", "does not exist", "not registered"))
                    return AccountNotRegistered();
                if (Has(text, "AccountLinkRequired", "account link", "link required"))
                    return AccountLinkRequired();
                if (Is(network, CheckStatus.Failed))
                    return Verdict(DiagnosisCategory.NetworkBlocked, "The sign-in servers cannot be reached.",
                        "DNS, TCP or HTTPS to the sign-in or licence hosts failed: " + network.Summary + ".",
                        DiagnosisAction.CheckNetworkOrProxy);
                if (Is(network, CheckStatus.Warning))
                    return Verdict(DiagnosisCategory.TlsInspection, "Sign-in failed behind TLS inspection.",
                        "The sign-in hosts answer with a certificate from an unexpected issuer, which points to a proxy or security product inspecting HTTPS.",
                        DiagnosisAction.CheckNetworkOrProxy);
                if (Is(loopback, CheckStatus.Failed))
                    return Verdict(DiagnosisCategory.LoopbackBlocked, "The sign-in answer cannot reach this computer's loopback listener.",
                        "The browser hands the sign-in result to a listener on localhost; " + loopback.Summary + ".",
                        DiagnosisAction.AllowLoopback);
                return Verdict(DiagnosisCategory.SignInFailed, "Sign-in failed.",
                    signIn.Summary, DiagnosisAction.CleanLocalStateAndRetry);
            }

            if (Is(query, CheckStatus.Failed))
            {
                var text = Text(query);
                if (Has(text, "AccountLinkRequired", "account link", "link required"))
                    return AccountLinkRequired();
                if (Has(text, "AccountNotRegistered", "not registered"))
                    return AccountNotRegistered();
                if (Has(text, "REJECT"))
                    return Verdict(DiagnosisCategory.LicenseTokenRejected, "The licence token would be rejected.",
                        query.Summary, DiagnosisAction.ContactSupport);
                if (Has(query.Summary, "returned 401", "returned 403"))
                    return Verdict(DiagnosisCategory.LicenseRefused, "The licence service refused a licence for this account.",
                        "Sign-in worked, but the licence service did not issue a licence token: " + query.Summary + ".",
                        DiagnosisAction.AskAdministratorForSeat);
                return Verdict(DiagnosisCategory.LicenseServiceUnreachable, "The licence service did not answer properly.",
                    query.Summary + (Is(ping, CheckStatus.Failed) ? "; the health probe failed too." : "."),
                    DiagnosisAction.CheckNetworkOrProxy);
            }

            if (Is(query, CheckStatus.Warning) && Has(query.Summary, "LicenseType"))
                return Verdict(DiagnosisCategory.NoPaidSeat, "Signed in, but no paid seat is assigned.",
                    query.Summary, DiagnosisAction.AskAdministratorForSeat);

            if (results.All(r => r.Status == CheckStatus.Ok))
                return Verdict(DiagnosisCategory.None, "All checks passed.",
                    "Every check finished Ok; nothing blocks sign-in or the licence.", DiagnosisAction.None);

            if (Is(signIn, CheckStatus.Ok) && Is(query, CheckStatus.Ok))
                return Verdict(DiagnosisCategory.Success, "Sign-in and licence work.",
                    "Other checks reported warnings that do not block sign-in: "
                    + string.Join(", ", results.Where(r => r.Status != CheckStatus.Ok).Select(r => r.Name)) + ".",
                    DiagnosisAction.None);

            if (Is(ping, CheckStatus.Failed))
                return Verdict(DiagnosisCategory.LicenseServiceUnreachable, "The licence service cannot be reached.",
                    ping.Summary + ".", DiagnosisAction.CheckNetworkOrProxy);
            if (Is(network, CheckStatus.Failed))
                return Verdict(DiagnosisCategory.NetworkBlocked, "The sign-in servers cannot be reached.",
                    network.Summary + ".", DiagnosisAction.CheckNetworkOrProxy);

            return Verdict(DiagnosisCategory.Unknown, "No known failure pattern matched.",
                "Save the report and attach it to your support ticket.", DiagnosisAction.ContactSupport);
        }

        public static string GetActionLabel(DiagnosisAction action)
        {
            switch (action)
            {
                case DiagnosisAction.RetrySignIn:
                    return "Run the sign-in again and complete it in the browser.";
                case DiagnosisAction.SignInWithRegisteredAccount:
                    return "Sign in with the email address your licence was registered to, or create the account first.";
                case DiagnosisAction.LinkAccount:
                    return "Sign in once with your existing account to link it, then try again.";
                case DiagnosisAction.CheckNetworkOrProxy:
                    return "Ask your IT team to allow the sign-in and licence hosts (and to exclude them from HTTPS inspection).";
                case DiagnosisAction.AllowLoopback:
                    return "Allow connections to localhost (127.0.0.1) in your firewall or security software.";
                case DiagnosisAction.CleanLocalStateAndRetry:
                    return "Click \"Clean local sign-in state...\", then sign in again.";
                case DiagnosisAction.AskAdministratorForSeat:
                    return "Ask your subscription administrator to assign a licence seat to this account.";
                case DiagnosisAction.ContactSupport:
                    return "Save the report and attach it to your support ticket.";
                default:
                    return string.Empty;
            }
        }

        private static DiagnosisResult AccountNotRegistered()
        {
            return Verdict(DiagnosisCategory.AccountNotRegistered, "This account is not registered.",
                "The sign-in service or the licence service does not know this account.",
                DiagnosisAction.SignInWithRegisteredAccount);
        }

        private static DiagnosisResult AccountLinkRequired()
        {
            return Verdict(DiagnosisCategory.AccountLinkRequired, "This account must be linked first.",
                "The account exists but is not yet linked to the sign-in you used.",
                DiagnosisAction.LinkAccount);
        }

        private static DiagnosisResult Verdict(DiagnosisCategory category, string headline, string detail, DiagnosisAction action)
        {
            return new DiagnosisResult { Category = category, Headline = headline, Detail = detail, Action = action };
        }

        // The last result of a name counts: cleanup appends a second desktop state result.
        private static CheckResult Find(IReadOnlyList<CheckResult> results, string name)
        {
            return results.LastOrDefault(r => r != null && r.Name == name);
        }

        private static bool Is(CheckResult r, CheckStatus status)
        {
            return r != null && r.Status == status;
        }

        // The summary, the error and any response body the check logged; MSAL's own log lines are
        // left out, since their wording would match signatures by chance.
        private static string Text(CheckResult r)
        {
            return r.Summary + "\n" + r.Error?.Message + "\n"
                + string.Join("\n", r.Lines.Where(l => l.StartsWith("  Body:", StringComparison.Ordinal)));
        }

        private static bool Has(string text, params string[] needles)
        {
            return needles.Any(n => (text ?? "").IndexOf(n, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
