/*
 * Holds sign-in and licensing-service settings for each environment as static instances whose
 * values cannot be set from outside, and exposes one of them through GetBuildConfiguration. Each
 * set is built by an object initializer inside the class, which is why private setters are enough.
 * Two kinds of set exist: the B2C-style ones keep the default UserFlowPolicy, request one custom
 * API scope and list required claims, while those with IsEntraExternalId true ask only for
 * standard OpenID Connect scopes, override the user flow and leave RequiredClaims empty.
 */
using System;

namespace Foundation.MicrosoftB2C
{
    public class B2CSettings
    {
        /// <summary>
        /// Applies to every set that does not assign it; only the two sets with IsEntraExternalId
        /// override it.
        /// </summary>
        public string UserFlowPolicy { get; private set; } = "B2C_1A_SIGNUP_SIGNIN_EXAMPLE";
        /// <summary>
        /// In the two Entra sets the audience is the client id itself; the other sets use a
        /// separate API audience value.
        /// </summary>
        public string ValidAudienceJwtTokenParameter { get; private set; }
        /// <summary>
        /// A plain integer with no unit attached here; every set uses 5, so how it is read is left
        /// to the code that consumes it.
        /// </summary>
        public int DefaultAllowedClockSkew { get; private set; }

        /// <summary>
        /// List of scopes as described in the ValidAudienceJwtTokenParameter
        /// </summary>
        public string[] ApiScopes { get; private set; }

        /// <summary>
        /// The Entra sets use the host-name loopback form of the redirect, the others the numeric
        /// loopback address.
        /// </summary>
        public string SystemBrowserRedirectUri { get; private set; }

        public string AzureAdB2CHostname { get; private set; }
        /// <summary>
        /// client or application id of the app on azure ad portal
        /// </summary>
        public string ClientId { get; private set; }
        // would as well need the fqdn / logical tenant id or your:  {your-tenant-name}.onmicrosoft.com    
        public string TenantId { get; private set; }
        /// <summary>
        /// My application tenant. initially created in azure portal as a directory
        /// </summary>
        public string TenantName { get; private set; }

        public string UrlAblas { get; private set; }

        /// <summary>
        /// Every set except Test01 uses a 10 s timeout and an 1800 s (30 min) interval.
        /// </summary>
        public TimeSpan AblasPingTimeout { get; private set; }
        public TimeSpan AblasPingInterval { get; private set; }

        /// <summary>
        /// Comma-separated claim names without spaces; the Entra sets leave it empty, and splitting
        /// an empty string on commas gives one empty entry rather than none.
        /// </summary>
        public string RequiredClaims { get; private set; }

        /// <summary>
        /// 1800 s in every set except Test01, which beats every 60 s.
        /// </summary>
        public TimeSpan HearthBeatInterval { get; private set; }

        /// <summary>
        /// Indicates if the configuration is for Entra External ID (CIAM) instead of Azure AD B2C
        /// </summary>
        public bool IsEntraExternalId { get; private set; }


        /// <summary>
        /// Expression-bodied, so it is read on each access after the static initializers have run;
        /// it always returns the production B2C set and is the only way code outside the class
        /// reaches any set.
        /// </summary>
        public static B2CSettings GetBuildConfiguration => ProdSettingsProvider;

        /// <summary>
        /// Test02 set; unlike the others, its TenantName is the same value as its sign-in host
        /// name.
        /// </summary>
        private static B2CSettings Test02SettingsProvider { get; } = new B2CSettings
        {
            TenantName = "accounts.test02.example",
            TenantId = "<test02-tenant-id>",
            ClientId = "<test02-client-id>",
            AzureAdB2CHostname = "accounts.test02.example",
            ValidAudienceJwtTokenParameter = "<test02-api-audience-id>",
            SystemBrowserRedirectUri = "http://127.0.0.1",
            ApiScopes = new string[] { "https://accounts.test02.example/abl-svc-query/Licenses.Query" },
            DefaultAllowedClockSkew = 5,
            UrlAblas = "https://ablas-test02.example",
            AblasPingTimeout = TimeSpan.FromSeconds(10),
            AblasPingInterval = TimeSpan.FromSeconds(1800),
            HearthBeatInterval = TimeSpan.FromSeconds(1800),
            RequiredClaims = "surname,given_name,idp,family_name,newUser,oid,sub,jobTitle,name,emails,iss,iat,exp,aud,acr,nonce,auth_time,authSessionId"
        };


        /// <summary>
        /// Production B2C set returned by GetBuildConfiguration; its API scope is built on
        /// TenantName rather than on the sign-in host name.
        /// </summary>
        private static B2CSettings ProdSettingsProvider { get; } = new B2CSettings
        {
            TenantName = "exampleprod",
            TenantId = "<prod-tenant-id>",
            ClientId = "<prod-client-id>",
            AzureAdB2CHostname = "accounts.example",
            ValidAudienceJwtTokenParameter = "<prod-api-audience-id>",
            SystemBrowserRedirectUri = "http://127.0.0.1",
            ApiScopes = new string[] { "https://exampleprod.onmicrosoft.example/abl-svc-query/Licenses.Query" },
            DefaultAllowedClockSkew = 5,
            UrlAblas = Environment.GetEnvironmentVariable("TT_ABLAS_URL") ?? "https://accounts.example",
            AblasPingTimeout = TimeSpan.FromSeconds(10),
            AblasPingInterval = TimeSpan.FromSeconds(1800),
            HearthBeatInterval = TimeSpan.FromSeconds(1800),
            RequiredClaims = "surname,given_name,idp,family_name,newUser,oid,sub,jobTitle,name,emails,iss,iat,exp,aud,acr,nonce,auth_time,authSessionId"
        };

        /// <summary>
        /// Test03 B2C set; it shares all timings with production.
        /// </summary>
        private static B2CSettings Test03SettingProvider { get; } = new B2CSettings
        {
            TenantName = "exampletest03",
            TenantId = "<test03-tenant-id>",
            ClientId = "<test03-client-id>",
            AzureAdB2CHostname = "accounts.test03.example",
            ValidAudienceJwtTokenParameter = "<test03-api-audience-id>",
            SystemBrowserRedirectUri = "http://127.0.0.1",
            ApiScopes = new string[] { "https://exampletest03.onmicrosoft.example/abl-svc-query/Licenses.Query" },
            DefaultAllowedClockSkew = 5,
            UrlAblas = "https://accounts.test03.example",
            AblasPingTimeout = TimeSpan.FromSeconds(10),
            AblasPingInterval = TimeSpan.FromSeconds(1800),
            HearthBeatInterval = TimeSpan.FromSeconds(1800),
            RequiredClaims = "surname,given_name,idp,family_name,newUser,oid,sub,jobTitle,name,emails,iss,iat,exp,aud,acr,nonce,auth_time,authSessionId"
        };

        /// <summary>
        /// Production Entra External ID set: IsEntraExternalId true, its own user flow, standard
        /// OpenID scopes only and no required claims.
        /// </summary>
        private static B2CSettings ProdEntraSettingsProvider { get; } = new B2CSettings
        {
            TenantName = "ExampleCorp",
            TenantId = "<prod-entra-tenant-id>",
            ClientId = "<prod-entra-client-id>",
            AzureAdB2CHostname = "examplecorp.ciamlogin.example",
            ValidAudienceJwtTokenParameter = "<prod-entra-client-id>",
            SystemBrowserRedirectUri = "http://localhost",
            // Entra External ID: Use standard OIDC scopes only - custom API scopes are NOT supported
            ApiScopes = new string[] { "openid", "profile" },
            DefaultAllowedClockSkew = 5,
            UrlAblas = "https://accounts.examplecorp.example",
            AblasPingTimeout = TimeSpan.FromSeconds(10),
            AblasPingInterval = TimeSpan.FromSeconds(1800),
            HearthBeatInterval = TimeSpan.FromSeconds(1800),
            RequiredClaims = "",
            IsEntraExternalId = true,
            UserFlowPolicy = "ExampleOneTimePassCodeUserFlow"
        };


        /// <summary>
        /// Integration set; its claim list is the only one without jobTitle.
        /// </summary>
        private static B2CSettings PesIntegrationProvider { get; } = new B2CSettings
        {
            TenantName = "exampleintegrationweu",
            AzureAdB2CHostname = "accounts.integration.example",
            TenantId = "<integration-tenant-id>",
            ClientId = "<integration-client-id>",
            ValidAudienceJwtTokenParameter = "<integration-api-audience-id>",
            SystemBrowserRedirectUri = "http://127.0.0.1",
            ApiScopes =  new string[] { "https://accounts.integration.example/abl-svc-query/Licenses.Query" },            
            DefaultAllowedClockSkew = 5,
            UrlAblas = "https://accounts.integration.example",
            AblasPingTimeout = TimeSpan.FromSeconds(10),
            AblasPingInterval = TimeSpan.FromSeconds(1800),
            HearthBeatInterval = TimeSpan.FromSeconds(1800),
            RequiredClaims = "surname,given_name,idp,family_name,newUser,oid,sub,name,emails,iss,iat,exp,aud,acr,nonce,auth_time,authSessionId"
        };

        /// <summary>
        /// Test01 set with its own timing: a 60 s heartbeat, a 20 s ping timeout and a 1200 s (20
        /// min) ping interval.
        /// </summary>
        private static B2CSettings Test01SettingProvider { get; } = new B2CSettings
        {
            TenantName = "exampletest01",
            TenantId = "<test01-tenant-id>",
            ClientId = "<test01-client-id>",
            AzureAdB2CHostname = "accounts.test01.example",
            ValidAudienceJwtTokenParameter = "<test01-api-audience-id>",
            SystemBrowserRedirectUri = "http://127.0.0.1",
            ApiScopes = new string[] { "https://exampletest01.onmicrosoft.example/abl-svc-query/Licenses.Query" },
            DefaultAllowedClockSkew = 5,
            UrlAblas = "https://ablas-test01.example",
            AblasPingTimeout = TimeSpan.FromSeconds(20),
            AblasPingInterval = TimeSpan.FromMinutes(20),
            HearthBeatInterval = TimeSpan.FromSeconds(60),
            RequiredClaims = "surname,given_name,idp,family_name,newUser,oid,sub,jobTitle,name,emails,iss,iat,exp,aud,acr,nonce,auth_time,authSessionId"
        };

        /// <summary>
        /// Test03 counterpart of the production Entra set, differing in tenant, host, service
        /// address and user flow value.
        /// </summary>
        private static B2CSettings Test03EntraSettingProvider { get; } = new B2CSettings
        {
            TenantName = "EntraExternalExample",
            TenantId = "<test03-entra-tenant-id>",
            ClientId = "<test03-entra-client-id>",
            AzureAdB2CHostname = "entraexternalexample.ciamlogin.example",
            ValidAudienceJwtTokenParameter = "<test03-entra-client-id>",
            SystemBrowserRedirectUri = "http://localhost",
            // Entra External ID: Use standard OIDC scopes only - custom API scopes are NOT supported
            ApiScopes = new string[] { "openid", "profile" },
            DefaultAllowedClockSkew = 5,
            UrlAblas = "https://ablas-entra-test03.example",
            AblasPingTimeout = TimeSpan.FromSeconds(10),
            AblasPingInterval = TimeSpan.FromSeconds(1800),
            HearthBeatInterval = TimeSpan.FromSeconds(1800),
            RequiredClaims = "",
            IsEntraExternalId = true,
            UserFlowPolicy = "OneTimePassCode"
        };
    }
}
