/*
 * Validates a signed license token against keys published by its issuer and unpacks the license
 * details carried inside it. ValidateAsync first calls FetchJsonWebKeysAsync, which reads the
 * OpenID discovery document and then the key set it points to. Those keys feed a
 * JsonWebTokenHandler check of issuer, audience, signature and lifetime. Only an accepted token
 * reaches ParseLicClaim, which reads the nested JSON of the 'lic' claim, using GetString as a
 * helper. Failures come back as an outcome with a reason rather than as an exception, and each
 * step is reported through the optional log delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;

namespace GalleNex.Diagnostics
{
    // Independent, verbose validation of the license token: every step is logged,
    // so the report shows exactly what was checked, and how.
    public class LicenseTokenValidationOutcome
    {
        /// <summary>
        /// False unless the token passed validation; an exception during key fetch or validation
        /// also leaves it false.
        /// </summary>
        public bool IsValid { get; set; }
        /// <summary>
        /// Null on success; otherwise the exception type and message from the stage that failed.
        /// </summary>
        public string FailureReason { get; set; }
        /// <summary>
        /// Null when key fetch or validation threw; otherwise a dictionary, empty if the handler
        /// returned no claims.
        /// </summary>
        public Dictionary<string, object> Claims { get; set; }
        /// <summary>
        /// Set only for an accepted token, and null even then when the token has no 'lic' claim.
        /// </summary>
        public ParsedLicense ParsedLicense { get; set; }
    }

    /// <summary>
    /// Values are copied as text from the 'lic' JSON; a field stays null when its property is
    /// absent or JSON null, or when parsing stopped before reaching it.
    /// </summary>
    public class ParsedLicense
    {
        public string LicenseType { get; set; }
        public string SubscriptionId { get; set; }
        public string SubscriptionName { get; set; }
        public string SubscriptionOwner { get; set; }
        /// <summary>
        /// Null means the property was missing or JSON null, not false.
        /// </summary>
        public bool? IsDisabled { get; set; }
        public string ValidFrom { get; set; }
        public string ValidTo { get; set; }
        /// <summary>
        /// Raw JSON text of the claim's LastKnowLicense property (the JSON name is spelled that
        /// way), not parsed further.
        /// </summary>
        public string LastKnownLicense { get; set; }
        /// <summary>
        /// Set whenever the claim exists, even if the JSON inside it could not be parsed.
        /// </summary>
        public string RawLicClaim { get; set; }
    }

    public static class LicenseTokenValidator
    {
        // Fetches the issuer's JWKS and runs the full token validation pipeline.
        // The 'log' delegate is called once per sub-step so the report can show
        // exactly which check passed or why one failed.
        public static async Task<LicenseTokenValidationOutcome> ValidateAsync(
            string token,
            string issuer,
            string expectedAudience,
            Action<string> log,
            CancellationToken ct)
        {
            var outcome = new LicenseTokenValidationOutcome();

            List<JsonWebKey> signingKeys;
            try
            {
                // Any error here, including HTTP failures, malformed JSON or a discovery document
                // without jwks_uri, lands in the catch below and ends validation before the
                // handler runs.
                signingKeys = await FetchJsonWebKeysAsync(issuer, log, ct).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                outcome.IsValid = false;
                outcome.FailureReason = $"JWKS fetch failed: {ex.GetType().Name}: {ex.Message}";
                log?.Invoke($"  Validator: {outcome.FailureReason}");
                return outcome;
            }

            // ClockSkew widens the lifetime check: a token that expired four minutes ago, or
            // becomes valid four minutes from now, is still accepted, while six minutes either way
            // is rejected.
            var validationParameters = new TokenValidationParameters
            {
                ValidateAudience = true,
                ValidateIssuer = true,
                ValidateIssuerSigningKey = true,
                ValidateLifetime = true,
                RequireSignedTokens = true,
                ClockSkew = TimeSpan.FromMinutes(5),
                IssuerSigningKeys = signingKeys.Cast<SecurityKey>().ToList(),
                ValidIssuer = issuer,
                ValidAudience = expectedAudience
            };

            var handler = new JsonWebTokenHandler();

            TokenValidationResult result;
            try
            {
                // ValidateTokenAsync reports rejections through the result; the catch turns
                // anything it throws into the same kind of failed outcome.
                result = await handler.ValidateTokenAsync(token, validationParameters).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                outcome.IsValid = false;
                outcome.FailureReason = $"ValidateTokenAsync threw: {ex.GetType().Name}: {ex.Message}";
                log?.Invoke($"  Validator: {outcome.FailureReason}");
                return outcome;
            }

            outcome.IsValid = result.IsValid;
            // Reuses the claims when they already are a Dictionary and copies them otherwise, so
            // from here on Claims is never null, which ParseLicClaim relies on.
            outcome.Claims = result.Claims as Dictionary<string, object>
                ?? (result.Claims != null ? new Dictionary<string, object>(result.Claims) : new Dictionary<string, object>());
            if (!result.IsValid)
            {
                outcome.FailureReason = $"{result.Exception?.GetType().Name}: {result.Exception?.Message}";
                log?.Invoke($"  Validator: token REJECTED — {outcome.FailureReason}");
                return outcome;
            }

            log?.Invoke("  Validator: token ACCEPTED — issuer, audience, signature, lifetime all OK");

            // Parsing happens only after acceptance, so license data from a rejected token is
            // never returned.
            outcome.ParsedLicense = ParseLicClaim(outcome.Claims, log);
            return outcome;
        }

        private static async Task<List<JsonWebKey>> FetchJsonWebKeysAsync(string issuer, Action<string> log, CancellationToken ct)
        {
            // Goes through ProxySupport so the add-in's proxy config (HKCU\Software\MelneRiaEx)
            // is applied to the JWKS fetch as well.
            using var http = ProxySupport.CreateHttpClient(TimeSpan.FromSeconds(15));

            // A trailing slash on the issuer is trimmed so the path is not doubled; the discovery
            // path is fixed rather than taken from the token.
            var discoUri = issuer.TrimEnd('/') + "/api/v2/oidc/.well-known/openid-configuration";
            log?.Invoke($"  Validator: GET {discoUri}");
            // Cancellation is observed here, between requests, because the GET calls below take no
            // token.
            ct.ThrowIfCancellationRequested();
            var discoBody = await http.GetStringAsync(discoUri).ConfigureAwait(false);
            using var discDoc = JsonDocument.Parse(discoBody);
            // Without jwks_uri there is nowhere to fetch keys from, so this throws and the caller
            // reports a fetch failure.
            if (!discDoc.RootElement.TryGetProperty("jwks_uri", out var jwksUriEl))
            {
                throw new InvalidOperationException("Discovery doc missing jwks_uri");
            }
            var jwksUri = jwksUriEl.GetString();
            log?.Invoke($"  Validator: GET {jwksUri}");
            ct.ThrowIfCancellationRequested();
            var jwksBody = await http.GetStringAsync(jwksUri).ConfigureAwait(false);
            // JsonWebKeySet parses the JWKS body; its keys are copied into a new list for the
            // validation parameters.
            var jwks = new JsonWebKeySet(jwksBody);
            log?.Invoke($"  Validator: fetched {jwks.Keys.Count} signing key(s)");
            return new List<JsonWebKey>(jwks.Keys);
        }

        // The token carries a claim called 'lic' whose value is itself a serialized JSON object:
        //   ActiveLicense.LicenseType, SubscriptionId, SubscriptionName, SubscriptionOwner, IsDisabled, ValidFrom, ValidTo
        //   LastKnowLicense — kept as its raw JSON text.
        private static ParsedLicense ParseLicClaim(Dictionary<string, object> claims, Action<string> log)
        {
            // A missing or null claim returns null rather than an empty ParsedLicense, so callers
            // can tell "no license data" from "unreadable license data".
            if (!claims.TryGetValue("lic", out var licObj) || licObj == null)
            {
                log?.Invoke("  Validator: no 'lic' claim in token");
                return null;
            }

            // The claim value is expected to be JSON text; a value of another type is converted
            // with ToString and may fail to parse below.
            var raw = licObj.ToString();
            var parsed = new ParsedLicense { RawLicClaim = raw };
            try
            {
                // A parse or type error stops filling at that point; fields set before it are
                // kept, and the partly filled object is still returned.
                using var doc = JsonDocument.Parse(raw);
                var root = doc.RootElement;
                if (root.TryGetProperty("ActiveLicense", out var artl) && artl.ValueKind == JsonValueKind.Object)
                {
                    parsed.LicenseType = GetString(artl, "LicenseType");
                    parsed.SubscriptionId = GetString(artl, "SubscriptionId");
                    parsed.SubscriptionName = GetString(artl, "SubscriptionName");
                    parsed.SubscriptionOwner = GetString(artl, "SubscriptionOwner");
                    // GetBoolean throws for anything but true or false, so a string such as "true"
                    // jumps to the catch and ValidFrom and ValidTo stay null.
                    if (artl.TryGetProperty("IsDisabled", out var dis) && dis.ValueKind != JsonValueKind.Null)
                    {
                        parsed.IsDisabled = dis.GetBoolean();
                    }
                    parsed.ValidFrom = GetString(artl, "ValidFrom");
                    parsed.ValidTo = GetString(artl, "ValidTo");
                }
                if (root.TryGetProperty("LastKnowLicense", out var lkl) && lkl.ValueKind != JsonValueKind.Null)
                {
                    parsed.LastKnownLicense = lkl.ToString();
                }
            }
            catch (Exception ex)
            {
                log?.Invoke($"  Validator: failed to parse 'lic' claim — {ex.GetType().Name}: {ex.Message}");
            }
            return parsed;
        }

        private static string GetString(JsonElement obj, string name)
        {
            // Strings come back unquoted and other kinds as their JSON text, so a number 42 yields
            // "42"; absent or null properties yield null.
            return obj.TryGetProperty(name, out var v) && v.ValueKind != JsonValueKind.Null
                ? (v.ValueKind == JsonValueKind.String ? v.GetString() : v.ToString())
                : null;
        }
    }
}
