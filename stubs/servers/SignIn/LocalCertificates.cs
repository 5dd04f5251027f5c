// Part of the sign-in service stand-in: makes a throw-away local CA and a server certificate for
// localhost / 127.0.0.1 (BouncyCastle does the X.509 work), and trusts that CA for the current
// user, so HTTPS clients such as MSAL accept the stand-in.
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;

namespace Stubs.Servers.SignIn
{
    public sealed class LocalCertificates
    {
        /// <summary>The CA, public part only: what a client must trust.</summary>
        public X509Certificate2 Authority { get; }
        /// <summary>The server certificate with its private key.</summary>
        public X509Certificate2 Server { get; }

        public LocalCertificates(string caName = "CN=Sign-in stand-in local CA")
        {
            var random = new SecureRandom();
            var caKeys = NewKeys(random);
            var serverKeys = NewKeys(random);
            var issuer = new X509Name(caName);
            var ca = Build(random, issuer, issuer, caKeys.Public, caKeys.Private, true);
            var server = Build(random, issuer, new X509Name("CN=localhost"), serverKeys.Public, caKeys.Private, false);

            var pkcs12 = new Pkcs12StoreBuilder().Build();
            pkcs12.SetKeyEntry("server", new AsymmetricKeyEntry(serverKeys.Private),
                new[] { new X509CertificateEntry(server), new X509CertificateEntry(ca) });
            using (var pfx = new MemoryStream())
            {
                pkcs12.Save(pfx, "stand-in".ToCharArray(), random);
                Server = new X509Certificate2(pfx.ToArray(), "stand-in", X509KeyStorageFlags.Exportable);
            }
            Authority = new X509Certificate2(ca.GetEncoded());
        }

        public string AuthorityPem =>
            "-----BEGIN CERTIFICATE-----\n"
            + Convert.ToBase64String(Authority.RawData, Base64FormattingOptions.InsertLineBreaks)
            + "\n-----END CERTIFICATE-----\n";

        /// <summary>
        /// Trusts the CA for the current user (under Mono: the user's trust store below $HOME,
        /// filled by cert-sync --user; elsewhere: the CurrentUser Root store).
        /// </summary>
        public void TrustForCurrentUser()
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadWrite);
                store.Add(Authority);
                store.Close();
                return;
            }
            var pem = Path.Combine(Path.GetTempPath(), "signin-stand-in-ca-" + Authority.Thumbprint + ".pem");
            File.WriteAllText(pem, AuthorityPem);
            try
            {
                var info = new ProcessStartInfo("cert-sync", "--quiet --user \"" + pem + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                };
                using (var process = Process.Start(info))
                {
                    var output = process.StandardOutput.ReadToEndAsync();
                    var error = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                        throw new InvalidOperationException("cert-sync --user failed: " + output.Result + error);
                }
            }
            finally
            {
                File.Delete(pem);
            }
        }

        private static AsymmetricCipherKeyPair NewKeys(SecureRandom random)
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(random, 2048));
            return generator.GenerateKeyPair();
        }

        private static Org.BouncyCastle.X509.X509Certificate Build(SecureRandom random, X509Name issuer, X509Name subject,
            AsymmetricKeyParameter publicKey, AsymmetricKeyParameter signingKey, bool isAuthority)
        {
            var generator = new Org.BouncyCastle.X509.X509V3CertificateGenerator();
            generator.SetSerialNumber(BigInteger.ProbablePrime(64, random));
            generator.SetIssuerDN(issuer);
            generator.SetSubjectDN(subject);
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddDays(30));
            generator.SetPublicKey(publicKey);
            generator.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(isAuthority));
            if (isAuthority)
            {
                generator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.KeyCertSign | KeyUsage.CrlSign));
            }
            else
            {
                generator.AddExtension(X509Extensions.ExtendedKeyUsage, false, new ExtendedKeyUsage(KeyPurposeID.id_kp_serverAuth));
                generator.AddExtension(X509Extensions.SubjectAlternativeName, false, new GeneralNames(new[]
                {
                    new GeneralName(GeneralName.DnsName, "localhost"),
                    new GeneralName(GeneralName.IPAddress, "127.0.0.1"),
                }));
            }
            return generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", signingKey, random));
        }
    }
}
