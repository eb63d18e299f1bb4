/*
 * Checks RsaShaBoucyCripto's sign and verify helpers with keys made by .NET's RSA. One fact passes
 * the keys as PEM text and the other as paths to PEM files. Each fact needs the signature to
 * verify and a changed string to fail.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using RsaSha1Pem;
using Xunit;

namespace SAFTLibrary.Tests
{
    public class RsaShaBoucyCriptoTests
    {
        // The string a SAF-T (PT) invoice's Hash signs: InvoiceDate;SystemEntryDate;InvoiceNo;GrossTotal;previous Hash
        private const string data = "2026-01-05;2026-01-05T10:00:00;FT A/1;184.50;";

        [Fact]
        public void signStringKeyGivesAnRsaSha1SignatureThatOnlyTheSameStringVerifies()
        {
            using (var rsa = RSA.Create(2048))
            {
                var signature = RsaShaBoucyCripto.signStringKey(data, rsa.ExportRSAPrivateKeyPem());

                // Verifying with .NET itself, over the UTF-8 bytes with SHA-1 and PKCS#1 v1.5
                // padding, shows that the result is the base64 of a standard RSA-SHA1 signature.
                Assert.True(rsa.VerifyData(Encoding.UTF8.GetBytes(data), System.Convert.FromBase64String(signature), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1));
                Assert.True(RsaShaBoucyCripto.verifyStringKey(data, signature, rsa.ExportSubjectPublicKeyInfoPem()));
                // Changing GrossTotal by one cent must break verification.
                Assert.False(RsaShaBoucyCripto.verifyStringKey(data.Replace("184.50", "184.51"), signature, rsa.ExportSubjectPublicKeyInfoPem()));
            }
        }

        [Fact]
        public void signUsingPrivateKeyPemFileVerifiesUsingPublicKeyPemFile()
        {
            var directory = Directory.CreateTempSubdirectory().FullName;
            var privateKeyFile = Path.Combine(directory, "private.pem");
            var publicKeyFile = Path.Combine(directory, "public.pem");
            using (var rsa = RSA.Create(2048))
            {
                // The RSA object is disposed before signing, so only these files carry the keys.
                File.WriteAllText(privateKeyFile, rsa.ExportRSAPrivateKeyPem());
                File.WriteAllText(publicKeyFile, rsa.ExportSubjectPublicKeyInfoPem());
            }

            var signature = RsaShaBoucyCripto.signUsingPrivateKeyPemFile(data, privateKeyFile);

            Assert.True(RsaShaBoucyCripto.verifyUsingPublicKeyPemFile(data, signature, publicKeyFile));
            Assert.False(RsaShaBoucyCripto.verifyUsingPublicKeyPemFile(data + "x", signature, publicKeyFile));
        }
    }
}
