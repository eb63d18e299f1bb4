/*
 * Creates and checks Base64 RSA signatures over the UTF-8 bytes of a string with BouncyCastle's
 * SHA-1-with-RSA signer. The two sign methods read a PEM private key, from a string or from a
 * file, that must parse to a key pair. The two verify methods strip the PUBLIC KEY armour lines,
 * Base64-decode the rest as a public key and run the same signer in verify mode. Because all four
 * share the same algorithm and encoding, output from either sign method checks out with either
 * verify method.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;

namespace RsaSha1Pem
{
	public static class RsaShaBoucyCripto
	{
		public static string signStringKey(String data, String privateKey)
			{
				AsymmetricCipherKeyPair keys;
				using (var reader = new StringReader(privateKey))
					{
						// The cast throws InvalidCastException if the PEM block parses to anything
						// other than a key pair, such as a lone public key.
						keys = (AsymmetricCipherKeyPair)new PemReader(reader).ReadObject();
					}
		
				byte[] messageBytes =   System.Text.Encoding.UTF8.GetBytes(data);
				ISigner					signer = SignerUtilities.GetSigner("Sha1WithRSA");
										signer.Init(true, keys.Private);
										signer.BlockUpdate(messageBytes, 0, messageBytes.Length);
				// The signature is as long as the key modulus: a 2048-bit key gives 256 bytes,
				// which Base64 turns into 344 characters.
				byte[]					signatureBytes = signer.GenerateSignature();
				
				return Convert.ToBase64String(signatureBytes);

			}

		public static bool verifyStringKey(String data, String signature, String publicKey)
			{
				string public_key;
					using (var reader = new StringReader(publicKey))
					{
						public_key = reader.ReadToEnd();
					}
					
				// Trimming and removing the header and footer leaves only the Base64 body, and
				// FromBase64String skips the line breaks inside it; the as-cast yields null for a
				// key that is not RSA.
				RsaKeyParameters publicKeyParameters =  PublicKeyFactory.CreateKey(Convert.FromBase64String(public_key
							.Trim()
							.Replace("-----BEGIN PUBLIC KEY-----", "")
							.Replace("-----END PUBLIC KEY-----", "")
							)) as RsaKeyParameters;

				byte[] signatureBytes = Convert.FromBase64String(signature);
				// This must match the UTF-8 encoding used when signing, or non-ASCII text hashes
				// to different bytes and the check returns false.
				byte[] messageBytes =   System.Text.Encoding.UTF8.GetBytes(data);

				ISigner signer =   SignerUtilities.GetSigner("Sha1WithRSA");
				signer.Init(false, publicKeyParameters);
				signer.BlockUpdate(messageBytes, 0, messageBytes.Length);
				return signer.VerifySignature(signatureBytes);

			}
			
		public static string signUsingPrivateKeyPemFile(String data, String privateKeyFile)
			{
				AsymmetricCipherKeyPair keys;
				using (StreamReader sr = File.OpenText(privateKeyFile))
					{
						var reader = new PemReader(sr);
						keys = (AsymmetricCipherKeyPair)reader.ReadObject();
					}
		
				byte[] messageBytes =   System.Text.Encoding.UTF8.GetBytes(data);
				ISigner					signer = SignerUtilities.GetSigner("Sha1WithRSA");
										signer.Init(true, keys.Private);
										signer.BlockUpdate(messageBytes, 0, messageBytes.Length);
				byte[]					signatureBytes = signer.GenerateSignature();
				
				return Convert.ToBase64String(signatureBytes);

			}
			
		public static bool verifyUsingPublicKeyPemFile(String data, String signature, String publicKeyFile)
			{
				string public_key;
					using (StreamReader sr = File.OpenText(publicKeyFile))
					{
						public_key = sr.ReadToEnd();
					}
					
				RsaKeyParameters publicKeyParameters =  PublicKeyFactory.CreateKey(Convert.FromBase64String(public_key
							.Trim()
							.Replace("-----BEGIN PUBLIC KEY-----", "")
							.Replace("-----END PUBLIC KEY-----", "")
							)) as RsaKeyParameters;
			
							
				byte[] signatureBytes = Convert.FromBase64String(signature);
				byte[] messageBytes =   System.Text.Encoding.UTF8.GetBytes(data);

				ISigner signer =   SignerUtilities.GetSigner("Sha1WithRSA");
				signer.Init(false, publicKeyParameters);
				signer.BlockUpdate(messageBytes, 0, messageBytes.Length);
				return signer.VerifySignature(signatureBytes);

			}
	}
}
