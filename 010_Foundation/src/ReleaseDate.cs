/*
 * Reads the time at which a signed file was countersigned. SignedFileSignatureInfo asks CryptoAPI,
 * through the Crypt32 wrapper, for the PKCS #7 message in the file, copies out its encoded bytes
 * and decodes them into a SignedCms. SignedFileTimestamp then searches that message's signers for
 * a counter-signature that carries a signing-time attribute. Its overloads chain from an assembly
 * to its local file path to the decoded message, so a failed native call surfaces from any of them
 * as a Win32Exception.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using Win32Api;

namespace Foundation
{
    internal class SignedFileSignatureInfo
    {
        public static SignedCms Get(string fullPath)
        {
            // The native query takes a pointer to a UTF-16 string, so the path is copied to
            // unmanaged memory. The finally block frees it whether or not the query succeeds.
            var hFullPath = Marshal.StringToHGlobalUni(fullPath);
            try
            {
                return Get(hFullPath);
            }
            finally
            {
                if (hFullPath != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(hFullPath);
                }
            }
        }

        /// <summary>
        /// Handles returned by a successful CryptQueryObject are closed in the finally block on
        /// every later path, including when a later call or Decode throws.
        /// </summary>
        static SignedCms Get(IntPtr hFullPath)
        {
            var dwEncoding = 0;
            var dwContentType = 0;
            var dwFormatType = 0;
            var hCertStore = IntPtr.Zero;
            var hCryptMsg = IntPtr.Zero;
            var pvContext = IntPtr.Zero;
            const int dwObjectType = (int)Crypt32.CERT_QUERY_OBJECT_FILE;
            // The content-type mask accepts any of the three PKCS #7 forms combined here; a file
            // holding none of them makes the query fail and throw.
            const int dwExpectedContentTypeFlags =
                (int)
                (
                 Crypt32.CERT_QUERY_CONTENT_FLAG_PKCS7_SIGNED_EMBED |
                 Crypt32.CERT_QUERY_CONTENT_FLAG_PKCS7_SIGNED |
                 Crypt32.CERT_QUERY_CONTENT_FLAG_PKCS7_UNSIGNED
                );
            const int dwExpectedFormatTypeFlags = 14;
            const int cmsgEncodedMessage = 29;
            // A failed query has opened nothing, so it throws before the try block and no handles
            // need closing.
            if (!Crypt32.CryptQueryObject(dwObjectType,
                                          hFullPath,
                                          dwExpectedContentTypeFlags,
                                          dwExpectedFormatTypeFlags,
                                          0,
                                          ref dwEncoding,
                                          ref dwContentType,
                                          ref dwFormatType,
                                          ref hCertStore,
                                          ref hCryptMsg,
                                          ref pvContext))
            {
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            }

            try
            {
                // Uses the two-call pattern. The first call passes a null buffer so the API only
                // reports the required byte count in bufferSize, and the second call fills a
                // buffer of exactly that size.
                var bufferSize = 0;
                if (!Crypt32.CryptMsgGetParam(hCryptMsg,
                                              cmsgEncodedMessage,
                                              0,
                                              IntPtr.Zero,
                                              ref bufferSize))
                {
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                }

                var buffer = new byte[bufferSize];
                if (!Crypt32.CryptMsgGetParam(hCryptMsg,
                                              cmsgEncodedMessage,
                                              0,
                                              buffer,
                                              ref bufferSize))
                {
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                }

                // Decode parses the whole message, so the signer and attribute data that
                // SignedFileTimestamp walks needs no further native calls.
                var signedCms = new SignedCms();
                signedCms.Decode(buffer);
                return signedCms;
            }
            finally
            {
                if (hCryptMsg != IntPtr.Zero)
                {
                    Crypt32.CryptMsgClose(hCryptMsg);
                }
                if (hCertStore != IntPtr.Zero)
                {
                    Crypt32.CertCloseStore(hCertStore, 0);
                }
            }
        }
    }

    /// <summary>
    ///   Obtains the signing time from the counter-signature of a signed file's signature.
    /// </summary>
    public class SignedFileTimestamp
    {
        /// <summary>
        /// Resolves the assembly to its file through AssemblyLocalPath, so it depends on the
        /// assembly having a local file location.
        /// </summary>
        public static DateTime? Get(System.Reflection.Assembly assembly)
        {
            var fullPath = AssemblyLocalPath.Get(assembly);
            return Get(fullPath);
        }

        public static DateTime? Get(string fullPath)
        {
            var signedCms = SignedFileSignatureInfo.Get(fullPath);
            return Get(signedCms);
        }

        /// <summary>
        /// For each signer, this checks the unsigned attributes for the counter-signature OID. On a
        /// match it scans that signer's counter-signers for a signed signing-time attribute.
        /// Returns null when no signer has such an attribute.
        /// </summary>
        public static DateTime? Get(SignedCms signedCms)
        {
            var signerInfoEnumerator = signedCms.SignerInfos.GetEnumerator();
            while (signerInfoEnumerator.MoveNext())
            {
                var signerInfo = signerInfoEnumerator.Current;
                var unsignedAttributes = signerInfo.UnsignedAttributes.GetEnumerator();
                while (unsignedAttributes.MoveNext())
                {
                    if (unsignedAttributes.Current.Oid.Value == Crypt32.szOID_RSA_counterSign)
                    {
                        var counterSignInfoEnumerator = signerInfo.CounterSignerInfos.GetEnumerator();
                        while (counterSignInfoEnumerator.MoveNext())
                        {
                            var signedAttributes = counterSignInfoEnumerator.Current.SignedAttributes.GetEnumerator();
                            while (signedAttributes.MoveNext())
                            {
                                var signedAttribute = signedAttributes.Current;
                                if (signedAttribute.Oid.Value == Crypt32.szOID_RSA_signingTime)
                                {
                                    // Only the first value is read and converted with ToLocalTime,
                                    // and the first match ends the whole search, so later signers
                                    // are never examined.
                                    return ((Pkcs9SigningTime)signedAttribute.Values[0]).SigningTime.ToLocalTime();
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }
    }
}
