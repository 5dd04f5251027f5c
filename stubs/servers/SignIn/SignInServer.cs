// Stand-in for the sign-in service (Azure AD B2C / Entra authorize and token endpoints): a plain
// OAuth 2.0 authorization-code server with PKCE over HTTPS on 127.0.0.1, answering for the host
// name localhost. The authorize endpoint signs the configured user in at once (no login page)
// and redirects to the loopback redirect URI; the token endpoint checks the code, client,
// redirect URI and PKCE verifier and returns ID and access tokens it signs itself (RS256).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Stubs.Servers.SignIn
{
    public sealed class SignInServer : IDisposable
    {
        private static readonly string[] StandardScopes = { "openid", "profile", "offline_access" };

        private readonly TcpListener _listener;
        private readonly RSA _signingKey = new RSACryptoServiceProvider(2048);
        private readonly string _keyId = Guid.NewGuid().ToString("N");
        private readonly ConcurrentDictionary<string, PendingCode> _codes = new ConcurrentDictionary<string, PendingCode>();

        public LocalCertificates Certificates { get; }
        public int Port { get; }
        /// <summary>https://localhost:port (the certificate is made for localhost).</summary>
        public string BaseUrl => "https://localhost:" + Port;
        /// <summary>The user every sign-in signs in as.</summary>
        public string Username { get; set; } = "user@localhost.test";

        /// <summary>Starts listening on 127.0.0.1 on the port, or on a free one when it is 0.</summary>
        public SignInServer(int port = 0, LocalCertificates certificates = null)
        {
            Certificates = certificates ?? new LocalCertificates();
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            Task.Run(AcceptAsync);
        }

        /// <summary>The B2C authority for a tenant domain and policy, as B2CProdSettings builds it.</summary>
        public string B2CAuthority(string tenantDomain, string policy) => BaseUrl + "/tfp/" + tenantDomain + "/" + policy;

        public void Dispose()
        {
            _listener.Stop();
            _signingKey.Dispose();
        }

        private async Task AcceptAsync()
        {
            while (true)
            {
                TcpClient client;
                try { client = await _listener.AcceptTcpClientAsync().ConfigureAwait(false); }
                catch (Exception) { return; }
                _ = Task.Run(() => ServeAsync(client));
            }
        }

        private async Task ServeAsync(TcpClient client)
        {
            try
            {
                using (client)
                using (var tls = new SslStream(client.GetStream()))
                {
                    await tls.AuthenticateAsServerAsync(Certificates.Server, false, SslProtocols.Tls12, false).ConfigureAwait(false);
                    var request = await HttpRequest.ReadAsync(tls).ConfigureAwait(false);
                    if (request == null)
                        return;
                    var response = Handle(request);
                    await response.WriteAsync(tls).ConfigureAwait(false);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is AuthenticationException || ex is SocketException || ex is ObjectDisposedException)
            {
                // A client that only checks the TLS handshake, or goes away, ends here.
            }
        }

        private HttpResponse Handle(HttpRequest request)
        {
            var path = request.Path.TrimEnd('/');
            if (request.Method == "GET" && path.EndsWith("/.well-known/openid-configuration", StringComparison.OrdinalIgnoreCase))
                return Discovery(path.Substring(0, path.Length - "/.well-known/openid-configuration".Length));
            if (request.Method == "GET" && path.EndsWith("/discovery/v2.0/keys", StringComparison.OrdinalIgnoreCase))
                return HttpResponse.Json(200, Json.Object("keys", new object[] { Jwk() }));
            if (request.Method == "GET" && path.EndsWith("/oauth2/v2.0/authorize", StringComparison.OrdinalIgnoreCase))
                return Authorize(path, request.Query);
            if (request.Method == "POST" && path.EndsWith("/oauth2/v2.0/token", StringComparison.OrdinalIgnoreCase))
                return Token(path, HttpRequest.ParseForm(request.Body));
            return HttpResponse.Json(404, Json.Object("error", "not_found"));
        }

        private HttpResponse Discovery(string prefix)
        {
            if (prefix.EndsWith("/v2.0", StringComparison.OrdinalIgnoreCase))
                prefix = prefix.Substring(0, prefix.Length - "/v2.0".Length);
            var tenant = TenantAndPolicy(prefix + "/oauth2").Tenant;
            return HttpResponse.Json(200, Json.Object(
                "issuer", Issuer(StableGuid("tenant:" + tenant)),
                "authorization_endpoint", BaseUrl + prefix + "/oauth2/v2.0/authorize",
                "token_endpoint", BaseUrl + prefix + "/oauth2/v2.0/token",
                "jwks_uri", BaseUrl + prefix + "/discovery/v2.0/keys",
                "response_types_supported", new object[] { "code" },
                "id_token_signing_alg_values_supported", new object[] { "RS256" }));
        }

        private HttpResponse Authorize(string path, IDictionary<string, string> query)
        {
            var redirectUri = Get(query, "redirect_uri");
            if (!Uri.TryCreate(redirectUri, UriKind.Absolute, out var redirect) || !redirect.IsLoopback)
                return HttpResponse.Json(400, Json.Object("error", "invalid_request", "error_description", "redirect_uri must be a loopback address"));

            string error = null;
            if (string.IsNullOrEmpty(Get(query, "client_id")))
                error = "client_id is missing";
            else if (Get(query, "response_type") != "code")
                error = "response_type must be code";
            else if (string.IsNullOrEmpty(Get(query, "code_challenge")))
                error = "code_challenge is missing (PKCE is required)";

            var answer = new StringBuilder(redirectUri).Append(redirectUri.Contains("?") ? "&" : "?");
            if (error != null)
            {
                answer.Append("error=invalid_request&error_description=").Append(Uri.EscapeDataString(error));
            }
            else
            {
                var code = RandomToken();
                var place = TenantAndPolicy(path);
                _codes[code] = new PendingCode
                {
                    ClientId = Get(query, "client_id"),
                    RedirectUri = redirectUri,
                    Challenge = Get(query, "code_challenge"),
                    ChallengeMethod = Get(query, "code_challenge_method") ?? "plain",
                    Scope = Get(query, "scope") ?? "",
                    Nonce = Get(query, "nonce"),
                    Tenant = place.Tenant,
                    Policy = place.Policy,
                    Expires = DateTime.UtcNow.AddMinutes(5),
                };
                answer.Append("code=").Append(code);
            }
            if (query.ContainsKey("state"))
                answer.Append("&state=").Append(Uri.EscapeDataString(query["state"]));
            return HttpResponse.Redirect(answer.ToString());
        }

        private HttpResponse Token(string path, IDictionary<string, string> form)
        {
            if (Get(form, "grant_type") != "authorization_code")
                return TokenError("unsupported_grant_type", "Only authorization_code is served.");
            if (!_codes.TryRemove(Get(form, "code") ?? "", out var pending) || pending.Expires < DateTime.UtcNow)
                return TokenError("invalid_grant", "The authorization code is unknown, used or expired.");
            if (Get(form, "client_id") != pending.ClientId)
                return TokenError("invalid_grant", "client_id does not match the authorization request.");
            if (Get(form, "redirect_uri") != pending.RedirectUri)
                return TokenError("invalid_grant", "redirect_uri does not match the authorization request.");
            var verifier = Get(form, "code_verifier") ?? "";
            var expected = pending.ChallengeMethod == "S256"
                ? Base64Url(SHA256.Create().ComputeHash(Encoding.ASCII.GetBytes(verifier)))
                : verifier;
            if (expected != pending.Challenge)
                return TokenError("invalid_grant", "The PKCE code_verifier does not match the code_challenge.");

            var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            var objectId = StableGuid("user:" + Username);
            var tenantId = StableGuid("tenant:" + pending.Tenant);
            var apiScopes = pending.Scope.Split(' ').Where(s => s.Length > 0 && !StandardScopes.Contains(s)).ToArray();
            var common = new List<object>
            {
                "iss", Issuer(tenantId), "sub", objectId, "oid", objectId, "tid", tenantId,
                "iat", now, "nbf", now, "exp", now + 3600,
            };
            if (pending.Policy != null)
                common.AddRange(new object[] { "tfp", pending.Policy });

            var idClaims = new List<object>(common)
            {
                "ver", "2.0", "aud", pending.ClientId, "auth_time", now,
                "name", Username, "preferred_username", Username, "emails", new object[] { Username },
            };
            if (pending.Nonce != null)
                idClaims.AddRange(new object[] { "nonce", pending.Nonce });
            var accessClaims = new List<object>(common)
            {
                "aud", pending.ClientId, "azp", pending.ClientId,
                "scp", string.Join(" ", apiScopes.Select(s => s.Substring(s.LastIndexOf('/') + 1))),
            };

            var uid = pending.Policy != null ? objectId + "-" + pending.Policy.ToLowerInvariant() : objectId;
            return HttpResponse.Json(200, Json.Object(
                "token_type", "Bearer",
                "access_token", SignJwt(accessClaims.ToArray()),
                "id_token", SignJwt(idClaims.ToArray()),
                "expires_in", 3600L,
                "scope", pending.Scope,
                "refresh_token", RandomToken(),
                "client_info", Base64Url(Encoding.UTF8.GetBytes(Json.Object("uid", uid, "utid", tenantId)))));
        }

        private static HttpResponse TokenError(string error, string description)
        {
            return HttpResponse.Json(400, Json.Object("error", error, "error_description", description));
        }

        private string Issuer(string tenantId) => BaseUrl + "/" + tenantId + "/v2.0/";

        private string SignJwt(object[] claims)
        {
            var header = Base64Url(Encoding.UTF8.GetBytes(Json.Object("alg", "RS256", "typ", "JWT", "kid", _keyId)));
            var payload = Base64Url(Encoding.UTF8.GetBytes(Json.Object(claims)));
            var signature = _signingKey.SignData(Encoding.ASCII.GetBytes(header + "." + payload), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            return header + "." + payload + "." + Base64Url(signature);
        }

        private Json.Raw Jwk()
        {
            var key = _signingKey.ExportParameters(false);
            return new Json.Raw { Text = Json.Object("kty", "RSA", "use", "sig", "alg", "RS256", "kid", _keyId,
                "n", Base64Url(key.Modulus), "e", Base64Url(key.Exponent)) };
        }

        // "/tfp/{tenant}/{policy}/oauth2/..." or "/{tenant}/oauth2/..."
        private static (string Tenant, string Policy) TenantAndPolicy(string path)
        {
            var end = path.IndexOf("/oauth2", StringComparison.OrdinalIgnoreCase);
            var segments = (end >= 0 ? path.Substring(0, end) : path).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(s => !s.Equals("tfp", StringComparison.OrdinalIgnoreCase) && !s.Equals("v2.0", StringComparison.OrdinalIgnoreCase))
                .ToArray();
            return (segments.Length > 0 ? segments[0] : "common", segments.Length > 1 ? segments[1] : null);
        }

        private static string Get(IDictionary<string, string> values, string name)
        {
            return values.TryGetValue(name, out var value) ? value : null;
        }

        private static string StableGuid(string seed)
        {
            using (var md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(seed))).ToString();
        }

        private static string RandomToken()
        {
            var bytes = new byte[32];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return Base64Url(bytes);
        }

        internal static string Base64Url(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private sealed class PendingCode
        {
            public string ClientId, RedirectUri, Challenge, ChallengeMethod, Scope, Nonce, Tenant, Policy;
            public DateTime Expires;
        }
    }
}
