using System;

namespace Brabetro.Extensions.System
{
    public static partial class UriExtensions
    {
        /// <summary>True for an absolute http or https address.</summary>
        public static bool IsValidUri(this Uri uri) =>
            uri != null && uri.IsAbsoluteUri && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
    }
}
