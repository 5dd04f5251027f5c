using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using UI.Telemetry;
using UI.Telemetry.Amplitude;

/// <summary>
/// Helper class for encoding/decoding GUIDs to/from URL-safe Base64 format.
/// Used to embed the Partner Link Tracking ID GUID in bootstrapper filenames
/// while ensuring URL-safety.
/// </summary>
public static class GuidUrlSafeEncoder
{
    /// <summary>
    /// Generates MD5 hash of input string and encodes it as URL-safe Base64.
    /// 
    /// Process:
    /// 1. Compute MD5 hash of UTF-8 encoded input string
    /// 2. Convert hash bytes to standard Base64 string
    /// 3. Convert to URL-safe format (replaces '+' with '-', '/' with '_', removes trailing '=')
    /// </summary>
    /// <param name="input">String to hash and encode</param>
    /// <returns>URL-safe Base64 encoded MD5 hash, or null if input is null/empty or if MD5 is not supported</returns>
    [Obsolete]
    public static string ComputeMd5UrlSafe(string input)
    {
        // Null or empty input yields null without touching MD5 or reporting anything.
        if (string.IsNullOrEmpty(input))
        {
            return null;
        }

        try
        {
            // MD5.Create can throw where the platform forbids MD5, such as FIPS mode, so it stays
            // inside the try and that case returns null.
            using (MD5 md5 = MD5.Create())
            {
                // Compute MD5 hash of the input string (UTF-8 encoded)
                byte[] hashBytes = md5.ComputeHash(Encoding.UTF8.GetBytes(input));

                // Convert hash bytes to standard Base64 string
                string base64 = Convert.ToBase64String(hashBytes);

                // Make it URL-safe: replace + with -, / with _, remove trailing =
                return MakeUrlSafe(base64);
            }
        }
        catch (Exception ex)
        {
            // Handle missing MD5 (e.g., FIPS-140 mode) or other crypto errors
            SetupTelemetry.ReportSetupHandledException(ex, "Unknown", nameof(ComputeMd5UrlSafe));
            SetupAmplitude.ReportSetupHandledException(ex, nameof(ComputeMd5UrlSafe));
            return null;
        }
    }

    /// <summary>
    /// Decodes URL-safe Base64 string back to a hexadecimal GUID string.
    /// 
    /// Process:
    /// 1. Convert URL-safe Base64 back to standard Base64 (restores +, /, = characters)
    /// 2. Convert Base64 back to byte array (should be 16 bytes for GUID)
    /// 3. Convert bytes to hexadecimal string representation
    /// 
    /// Note: The resulting hexadecimal string can be converted back to GUID format
    /// by adding hyphens in the pattern: xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx
    /// </summary>
    /// <param name="urlSafeBase64">URL-safe Base64 encoded GUID</param>
    /// <returns>Hexadecimal string representation of the GUID, or null if invalid</returns>
    public static string DecodeGuidFromUrlSafe(string urlSafeBase64)
    {
        // Null or empty input returns null without reporting, so callers cannot tell "no ID" from
        // "bad ID".
        if (string.IsNullOrEmpty(urlSafeBase64))
        {
            return null;
        }

        // Malformed Base64 makes Convert.FromBase64String throw; the catch reports it and returns
        // null.
        try
        {
            // Convert back to standard Base64 (restore +, /, = characters)
            string standard = MakeUrlUnsafe(urlSafeBase64);

            // Convert Base64 back to byte array (16 bytes for GUID)
            byte[] bytes = Convert.FromBase64String(standard);

            // Convert bytes back to hexadecimal string representation
            return BytesToHexString(bytes);
        }
        catch (Exception ex)
        {
            // Any decode failure is sent to both telemetry sinks before returning null.
            SetupTelemetry.ReportSetupHandledException(ex, "Unknown", nameof(DecodeGuidFromUrlSafe));
            SetupAmplitude.ReportSetupHandledException(ex, nameof(DecodeGuidFromUrlSafe));
            return null;
        }
    }

    /// <summary>
    /// Converts standard Base64 to URL-safe Base64.
    /// Replaces '+' with '-', '/' with '_', and removes trailing '=' padding.
    /// </summary>
    private static string MakeUrlSafe(string base64)
    {
        return base64
            .Replace('+', '-')   // Replace + with -
            .Replace('/', '_')   // Replace / with _
            .TrimEnd('=');       // Remove trailing = padding
    }

    /// <summary>
    /// Converts URL-safe Base64 back to standard Base64.
    /// Replaces '-' with '+', '_' with '/', and adds '=' padding to make length divisible by 4.
    /// </summary>
    private static string MakeUrlUnsafe(string urlSafeBase64)
    {
        // Restore standard Base64 format
        string standard = urlSafeBase64
            .Replace('-', '+')   // Replace - with +
            .Replace('_', '/');  // Replace _ with /

        // Add back = padding if needed (Base64 length must be divisible by 4)
        switch (standard.Length % 4)
        {
            // Unpadded Base64 loses 2 '=' when the last group holds 1 byte and 1 '=' when it holds
            // 2. Example: a 16-byte GUID is 24 Base64 chars ending "==", 22 once made URL-safe; 22
            // % 4 = 2, so "==" is added back.
            case 2:
                standard += "==";
                break;
            // A remainder of 3 means one '=' was trimmed. A remainder of 1 is left unpadded, so
            // FromBase64String throws and the caller returns null or false.
            case 3:
                standard += "=";
                break;
        }

        return standard;
    }

    /// <summary>
    /// Converts byte array to hexadecimal string representation.
    /// Each byte is converted to a 2-digit lowercase hexadecimal string.
    /// </summary>
    private static string BytesToHexString(byte[] bytes)
    {
        // Empty or null input gives an empty string, not null.
        if (bytes == null || bytes.Length == 0)
        {
            return string.Empty;
        }

        // Two hex digits per byte; a 16-byte GUID gives 32 chars.
        var hex = new StringBuilder(bytes.Length * 2);
        foreach (byte b in bytes)
        {
            // "x2" gives lowercase with a leading zero, so 0x0A becomes "0a" and every byte is
            // exactly two chars.
            hex.Append(b.ToString("x2"));  // Lowercase hex, 2 digits per byte
        }
        return hex.ToString();
    }

    /// <summary>
    /// Validates if a string is a valid URL-safe Base64 encoded GUID.
    /// Attempts to decode the string and verify it decodes to 16 bytes (GUID size).
    /// </summary>
    /// <param name="urlSafeBase64">String to validate</param>
    /// <returns>True if the string is a valid URL-safe encoded GUID, false otherwise</returns>
    public static bool IsValidUrlSafeGuid(string urlSafeBase64)
    {
        if (string.IsNullOrEmpty(urlSafeBase64))
        {
            return false;
        }

        // Length is checked after decoding because the regex accepts 22 to 24 chars. Only 22
        // decodes to 16 bytes; 23 gives 17 bytes and 24 gives 18, so both return false.
        try
        {
            byte[] bytes = Convert.FromBase64String(MakeUrlUnsafe(urlSafeBase64));
            return bytes.Length == 16;  // GUID is 16 bytes
        }
        catch (Exception ex)
        {
            // Invalid input that fails to decode is reported as a handled exception, not just
            // returned as false.
            SetupTelemetry.ReportSetupHandledException(ex, "Unknown", nameof(IsValidUrlSafeGuid));
            SetupAmplitude.ReportSetupHandledException(ex, nameof(IsValidUrlSafeGuid));
            return false;
        }
    }

    /// <summary>
    /// Extracts the URL-safe encoded GUID from a bootstrapper filename.
    /// 
    /// Expected filename format: 
    ///   {name}_{URL-safe GUID}.exe
    ///   {name}_{URL-safe GUID}(2).exe (renamed by browser)
    /// 
    /// The GUID is the 22-24 character URL-safe segment after an underscore at the end of the name
    /// </summary>
    /// <param name="filename">Bootstrapper filename or full path</param>
    /// <returns>URL-safe Base64 encoded GUID string, or null if not found/invalid</returns>
    public static string ExtractUrlSafeGuidFromFilename(string filename)
    {
        // Null or empty filename returns null; Path methods would throw on some invalid inputs,
        // which the catch below also handles.
        if (string.IsNullOrEmpty(filename))
        {
            return null;
        }

        try
        {
            // Get just the filename without path
            string nameOnly = Path.GetFileNameWithoutExtension(filename);

            // Strip browser duplicate suffix like (2), (3), etc. — browsers append
            // these when re-downloading an existing file (e.g. ..._{GUID}(2).exe)
            // Without this, the "(2)" remains inside the captured GUID segment.
            nameOnly = Regex.Replace(nameOnly, @"\(\d+\)$", "");

            // A name made up only of a duplicate suffix, such as "(2)", leaves nothing to match.
            if (string.IsNullOrEmpty(nameOnly))
            {
                return null;
            }

            // Look for the trailing URL-safe GUID segment
            Regex bsaaPattern = new Regex(@"_([A-Za-z0-9_\-]{22,24}?)$", RegexOptions.RightToLeft);
            // The segment must end the name and follow an underscore. The character class also
            // admits '_' and '-', because those replace '/' and '+' in URL-safe Base64.
            Match match = bsaaPattern.Match(nameOnly);

            if (match.Success)
            {
                // Group 1 is the segment without its leading underscore.
                string urlSafeGuid = match.Groups[1].Value;

                // Validate the extracted string is a valid URL-safe GUID
                if (IsValidUrlSafeGuid(urlSafeGuid))
                {
                    return urlSafeGuid;
                }
            }

            return null;
        }
        catch (Exception ex)
        {
            SetupTelemetry.ReportSetupHandledException(ex, "Unknown", nameof(ExtractUrlSafeGuidFromFilename));
            SetupAmplitude.ReportSetupHandledException(ex, nameof(ExtractUrlSafeGuidFromFilename));
            return null;
        }
    }

    /// <summary>
    /// Extracts and decodes the GUID from a bootstrapper filename in one step.
    /// 
    /// This is a convenience method that combines ExtractUrlSafeGuidFromFilename and
    /// DecodeGuidFromUrlSafe to return the human-readable hexadecimal GUID string.
    /// 
    /// Note: The returned hex string can be converted to GUID format by adding hyphens:
    /// Format: xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx
    /// </summary>
    /// <param name="filename">Bootstrapper filename or full path</param>
    /// <returns>Hexadecimal string representation of the GUID (32 chars), or null if invalid</returns>
    public static string ExtractAndDecodeGuidFromFilename(string filename)
    {
        // Both steps return null on failure, so a null here means no valid ID in the name.
        string urlSafeGuid = ExtractUrlSafeGuidFromFilename(filename);
        if (urlSafeGuid == null)
        {
            return null;
        }

        return DecodeGuidFromUrlSafe(urlSafeGuid);
    }
}
