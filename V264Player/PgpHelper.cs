/*
 * Manages secret key ring bundles and decrypts OpenPGP files with them. Load and Save read and
 * write a bundle file under a machine-wide named mutex, so processes of this program do not
 * interleave access to it. The merge, remove, duplicate-check and passphrase helpers each return
 * new bundles or flags instead of editing a bundle in place. Every Decrypt overload funnels into
 * one bundle-and-stream method, which finds a key, unwraps the message and writes the plaintext
 * with optional progress reporting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Threading;

using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Bcpg.OpenPgp;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Security;
using System.Windows.Forms;

namespace V264Player
{
	class PgpHelper
	{
		/// <summary>
		/// Only static members are used; the private constructor keeps the class from being
		/// instantiated.
		/// </summary>
		private PgpHelper()
		{
		}

		/// <summary>
		/// Reads an armored or binary key ring file while holding the mutex shared with Save, so
		/// another process cannot rewrite the file mid-read. Any failure, such as a missing file or
		/// an unparsable bundle, is swallowed and yields an empty bundle, so both cases give the
		/// same result.
		/// </summary>
		public static PgpSecretKeyRingBundle Load(string filename)
		{
			try
			{
				bool bFirst;
				// The assembly GUID in the name limits the lock to this program, and the Global
				// prefix makes it visible across sessions on the machine.
				using (Mutex m = new Mutex(false, string.Format("Global\\PGP{0}", Globals.AssemblyGuid), out bFirst))
				{
					if (m.WaitOne())
					{
						try
						{
							using (Stream fs = File.OpenRead(filename))
							{
								return new PgpSecretKeyRingBundle(PgpUtilities.GetDecoderStream(fs));
							}
						}
						catch (Exception)
						{
						}
						finally
						{
							// Runs only on the path where WaitOne returned true, because releasing
							// a mutex that is not owned throws.
							m.ReleaseMutex();
						}
					}
				}
			}
			catch (Exception)
			{
			}
			// Reached after any exception, and when WaitOne returns false.
			return new PgpSecretKeyRingBundle(new List<PgpSecretKeyRing>());
		}

		/// <summary>
		/// Writes the bundle under the same mutex as Load, truncating any existing file through
		/// FileMode.Create. Errors are swallowed, so the caller gets no indication of whether the
		/// write happened.
		/// </summary>
		public static void Save(PgpSecretKeyRingBundle bundle, string filename)
		{
			try
			{
				bool bFirst;
				using (Mutex m = new Mutex(false, string.Format("Global\\PGP{0}", Globals.AssemblyGuid), out bFirst))
				{
					if (m.WaitOne())
					{
						try
						{
							using (Stream fs = File.Open(filename, FileMode.Create))
							{
								bundle.Encode(fs);
							}
						}
						catch (Exception)
						{
						}
						finally
						{
							m.ReleaseMutex();
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Returns the first key flagged as master, or null when the ring has none; Remove matches
		/// rings by this key.
		/// </summary>
		public static PgpSecretKey GetMasterKey(PgpSecretKeyRing secretKeyRing)
		{
			foreach (PgpSecretKey key in secretKeyRing.GetSecretKeys())
			{
				if (key.IsMasterKey)
				{
					return key;
				}
			}
			return null;
		}

		/// <summary>
		/// True only when every key in every ring opens with the passphrase; an empty bundle
		/// passes, since no key is tried.
		/// </summary>
		public static bool ValidatePassphrase(PgpSecretKeyRingBundle secretKeyRingBundle, string passPhrase)
		{
			foreach (PgpSecretKeyRing secretKeyRing in secretKeyRingBundle.GetKeyRings())
			{
				if (!ValidatePassphrase(secretKeyRing, passPhrase))
				{
					return false;
				}
			}
			return true;
		}

		public static bool ValidatePassphrase(PgpSecretKeyRing secretKeyRing, string passPhrase)
		{
			foreach (PgpSecretKey secretKey in secretKeyRing.GetSecretKeys())
			{
				if (!ValidatePassphrase(secretKey, passPhrase))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Any exception from extraction, such as one from a wrong passphrase, counts as failure
		/// instead of propagating.
		/// </summary>
		private static bool ValidatePassphrase(PgpSecretKey secretKey, string passPhrase)
		{
			try
			{
				char[] pwd = passPhrase.ToCharArray();
				PgpPrivateKey privateKey = secretKey.ExtractPrivateKey(pwd);
				return (privateKey != null);
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// Stops at the first new ring that has a key already in bundle, leaving that key's id in
		/// existingKeyId; the id stays null when all keys are new.
		/// </summary>
		public static bool CheckAllNewKeys(PgpSecretKeyRingBundle bundle, PgpSecretKeyRingBundle newBundle, out string existingKeyId)
		{
			existingKeyId = null;
			foreach (var newKeyRings in newBundle.GetKeyRings())
			{
				if (!CheckAllNewKeys(bundle, (PgpSecretKeyRing)newKeyRings, out existingKeyId))
				{
					return false;
				}
			}
			return true;
		}

		public static bool CheckAllNewKeys(PgpSecretKeyRingBundle bundle, PgpSecretKeyRing newKeyRing, out string existingKeyId)
		{
			existingKeyId = null;
			foreach (PgpSecretKey newKey in newKeyRing.GetSecretKeys())
			{
				PgpSecretKey key = bundle.GetSecretKey(newKey.KeyId);
				if (key != null)
				{
					// Hex form of the 64-bit id; for example, 305441741 becomes 1234ABCD.
					existingKeyId = newKey.KeyId.ToString("X");
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Builds a new bundle holding all existing rings followed by those from bundleToAdd, and
		/// throws if any incoming key id is already present.
		/// </summary>
		public static PgpSecretKeyRingBundle Merge(PgpSecretKeyRingBundle bundle, PgpSecretKeyRingBundle bundleToAdd)
		{
			var newKeyRings = new List<PgpSecretKeyRing>();

			// Doing it this way because the other methods of merging ended up with
			// a broken master key (secret and public keys didn't get updated).
			// Also there was an error about master key signature verification, which
			// doesn't happen on Linux.
			foreach (PgpSecretKeyRing secretKeyRing in bundle.GetKeyRings())
			{
				newKeyRings.Add(secretKeyRing);
			}

			foreach (PgpSecretKeyRing newSecretKeyRing in bundleToAdd.GetKeyRings())
			{
				foreach (PgpSecretKey newSecretKey in newSecretKeyRing.GetSecretKeys())
				{
					if (bundle.GetSecretKey(newSecretKey.KeyId) != null)
					{
						throw new Exception(string.Format(Properties.Resources.KeyAlreadyExists_FormatString, newSecretKey.KeyId.ToString("X")));
					}
				}
				newKeyRings.Add(newSecretKeyRing);
				// bundle grows as rings are added, so a key repeated in a later ring of
				// bundleToAdd is also caught as a duplicate; it serves only these lookups, and the
				// result comes from newKeyRings.
				bundle = PgpSecretKeyRingBundle.AddSecretKeyRing(bundle, newSecretKeyRing);
			}

			return new PgpSecretKeyRingBundle(newKeyRings);
		}

		/// <summary>
		/// Applies the single-ring Remove for each ring in bundleRemove; a null bundleRemove
		/// returns bundle unchanged.
		/// </summary>
		public static PgpSecretKeyRingBundle Remove(PgpSecretKeyRingBundle bundle, PgpSecretKeyRingBundle bundleRemove)
		{
			if (bundleRemove != null)
			{
				foreach (PgpSecretKeyRing secretKeyRingRemove in bundleRemove.GetKeyRings())
				{
					bundle = Remove(bundle, secretKeyRingRemove);
				}
			}
			return bundle;
		}

		/// <summary>
		/// Keeps every ring whose master key id differs from that of keyRingToRemove, and rings
		/// with no master key, returning a new bundle. A null removal ring, or one without a master
		/// key, leaves bundle as it was.
		/// </summary>
		public static PgpSecretKeyRingBundle Remove(PgpSecretKeyRingBundle bundle, PgpSecretKeyRing keyRingToRemove)
		{
			if (keyRingToRemove == null)
			{
				return bundle;
			}
			PgpSecretKey masterKeyToRemove = GetMasterKey(keyRingToRemove);
			if (masterKeyToRemove == null)
			{
				return bundle;
			}
			var newSecretKeyRings = new List<PgpSecretKeyRing>();
			foreach (PgpSecretKeyRing secretKeyRing in bundle.GetKeyRings())
			{
				PgpSecretKey secretKey = GetMasterKey(secretKeyRing);
				if (secretKey == null || secretKey.KeyId != masterKeyToRemove.KeyId)
				{
					newSecretKeyRings.Add(secretKeyRing);
				}
			}
			return new PgpSecretKeyRingBundle(newSecretKeyRings);
		}

		/// <summary>
		/// Receives a whole percentage from 1 to 100 while the output is written.
		/// </summary>
		public delegate void DecryptProgressCallback(int progress);

		/// <summary>
		/// The Decrypt overloads each open the key file or input file, or parse the key stream, and
		/// forward toward the bundle-and-stream overload, passing a null callback when none is
		/// given. Streams they open are disposed once it returns.
		/// </summary>
		public static void Decrypt(string privateKeyPath, string passPhrase, string inputFile, string outputFile)
		{
			Decrypt(privateKeyPath, passPhrase, inputFile, outputFile, null);
		}

		public static void Decrypt(string privateKeyPath, string passPhrase, string inputFile, string outputFile, DecryptProgressCallback callback)
		{
			using (Stream stream = File.OpenRead(privateKeyPath))
			{
				Decrypt(stream, passPhrase, inputFile, outputFile, callback);
			}
		}

		public static void Decrypt(string privateKeyPath, string passPhrase, Stream inputStream, string outputFile)
		{
			Decrypt(privateKeyPath, passPhrase, inputStream, outputFile, null);
		}

		public static void Decrypt(string privateKeyPath, string passPhrase, Stream inputStream, string outputFile, DecryptProgressCallback callback)
		{
			using (Stream stream = File.OpenRead(privateKeyPath))
			{
				Decrypt(stream, passPhrase, inputStream, outputFile, callback);
			}
		}

		public static void Decrypt(Stream privateKeyStream, string passPhrase, string inputFile, string outputFile)
		{
			Decrypt(privateKeyStream, passPhrase, inputFile, outputFile, null);
		}

		public static void Decrypt(Stream privateKeyStream, string passPhrase, string inputFile, string outputFile, DecryptProgressCallback callback)
		{
			// The key stream may be armored or binary, and it is parsed fully into a bundle before
			// the input is read.
			Decrypt(new PgpSecretKeyRingBundle(PgpUtilities.GetDecoderStream(privateKeyStream)), passPhrase, inputFile, outputFile, callback);
		}

		public static void Decrypt(Stream privateKeyStream, string passPhrase, Stream inputStream, string outputFile)
		{
			Decrypt(privateKeyStream, passPhrase, inputStream, outputFile, null);
		}

		public static void Decrypt(Stream privateKeyStream, string passPhrase, Stream inputStream, string outputFile, DecryptProgressCallback callback)
		{
			Decrypt(new PgpSecretKeyRingBundle(PgpUtilities.GetDecoderStream(privateKeyStream)), passPhrase, inputStream, outputFile, callback);
		}

		public static void Decrypt(PgpSecretKeyRingBundle secretKeyRingBundle, string passPhrase, string inputFile, string outputFile)
		{
			Decrypt(secretKeyRingBundle, passPhrase, inputFile, outputFile, null);
		}

		public static void Decrypt(PgpSecretKeyRingBundle secretKeyRingBundle, string passPhrase, string inputFile, string outputFile, DecryptProgressCallback callback)
		{
			using (Stream stream = File.OpenRead(inputFile))
			{
				Decrypt(secretKeyRingBundle, passPhrase, stream, outputFile, callback);
			}
		}

		public static void Decrypt(PgpSecretKeyRingBundle secretKeyRingBundle, string passPhrase, Stream inputStream, string outputFile)
		{
			Decrypt(secretKeyRingBundle, passPhrase, inputStream, outputFile, null);
		}

		/// <summary>
		/// Finds a recipient key that the passphrase opens, strips one optional compression layer
		/// and writes the literal data to outputFile. It then checks the integrity packet if the
		/// message has one.
		/// </summary>
		public static void Decrypt(PgpSecretKeyRingBundle secretKeyRingBundle, string passPhrase, Stream inputStream, string outputFile, DecryptProgressCallback callback)
		{
			if (outputFile == null)
			{
				throw new ArgumentNullException("outputFile");
			}
			long inputLength = 0;
			// Progress needs the input length, and a stream whose Length throws, as non-seekable
			// ones do, disables the callback without reporting it.
			if (callback != null)
			{
				try
				{
					inputLength = inputStream.Length;
				}
				catch
				{
					callback = null;
				}
			}

			//
			// find the secret key
			//
			char[] passPhraseArray = passPhrase.ToCharArray();
			PgpPrivateKey privateKey = null;
			PgpPublicKeyEncryptedData pbe = null;
			// Walks the encrypted-data packets in order and stops at the first one whose key id is
			// in the bundle and whose private key extracts.
			foreach (PgpPublicKeyEncryptedData enc in GetEncryptedDataObjects(inputStream))
			{
				PgpSecretKey pgpSecKey = secretKeyRingBundle.GetSecretKey(enc.KeyId);
				if (pgpSecKey != null)
				{
					try
					{
						// A throw here on the first matching key ends the whole search, even if a
						// later recipient in the bundle could have matched.
						privateKey = pgpSecKey.ExtractPrivateKey(passPhraseArray);
						if (privateKey != null)
						{
							pbe = enc;
							break;
						}
					}
					catch
					{
						// The exception thrown when the passphrase is invalid
						// doesn't tell you that it's the passphrase that's the
						// problem, so we want to tell the user.
						throw new ArgumentException(Properties.Resources.Incorrect_passphrase);
					}
				}
			}
			// Reached when no packet names a key held in the bundle.
			if (privateKey == null)
			{
				throw new ArgumentException(Properties.Resources.SecretKeyForMessageNotFound);
			}

			PgpObjectFactory plainFact = null;
			using (Stream clear = pbe.GetDataStream(privateKey))
			{
				plainFact = new PgpObjectFactory(clear);
			}

			PgpObject message = plainFact.NextPgpObject();

			// Compressed content is unwrapped once, and inside it a one-pass signature list is
			// skipped so the literal data that follows is taken without checking the signature.
			if (message is PgpCompressedData)
			{
				PgpCompressedData cData = (PgpCompressedData)message;
				plainFact = null;
				using (Stream cDataStream = cData.GetDataStream())
				{
					plainFact = new PgpObjectFactory(cDataStream);
				}
				message = plainFact.NextPgpObject();

				if (message is PgpOnePassSignatureList)
				{
					message = plainFact.NextPgpObject();
				}
			}
			// Only literal data is written out. A signature list here means a signed message that
			// was not compressed, which is rejected, and anything else is reported as not a simple
			// encrypted file.
			if (message is PgpLiteralData)
			{
				PgpLiteralData ld = (PgpLiteralData)message;
				using (Stream fos = File.Create(outputFile))
				using (Stream unc = ld.GetInputStream())
				{
					MyPipeAll(unc, fos, inputLength, callback);
				}
			}
			else if (message is PgpOnePassSignatureList)
			{
				throw new PgpException(Properties.Resources.EncryptedMessageContainsSignedMessage);
			}
			else
			{
				throw new PgpException(Properties.Resources.MessageIsNotSimpleEncryptedFile);
			}

			// The integrity check runs only after all data has been read, so the output is written
			// first and deleted if verification fails. A failed delete is ignored so the integrity
			// exception still reaches the caller, and messages without integrity protection are
			// accepted unchecked.
			if (pbe.IsIntegrityProtected())
			{
				if (!pbe.Verify())
				{
					try
					{
						File.Delete(outputFile);
					}
					catch (IOException)
					{
					}
					catch (UnauthorizedAccessException)
					{
					}
					throw new PgpException(Properties.Resources.MessageFailedIntegrityCheck);
				}
			}
		}

		/// <summary>
		/// Copies in 8 KB blocks and reports progress against inStrLength. It counts bytes written,
		/// which are decrypted and decompressed, not bytes read from the input, so Math.Min caps
		/// the figure at 100 when the output outgrows the input.
		/// </summary>
		private static void MyPipeAll(Stream inStr, Stream outStr, long inStrLength, DecryptProgressCallback callback)
		{
			long totalRead = 0;
			long prevProgress = 0;
			long newProgress;
			byte[] bs = new byte[8192];
			int numRead;
			while ((numRead = inStr.Read(bs, 0, bs.Length)) > 0)
			{
				outStr.Write(bs, 0, numRead);
				if (callback != null)
				{
					// Fires only when the whole percentage changes. With inStrLength 1000, reads
					// of 250 then 5 bytes both give 25, so only one call is made, and 0 is never
					// reported.
					if (prevProgress != (newProgress = Math.Min(100, (totalRead += numRead) * 100 / inStrLength)))
					{
						callback.Invoke((int)newProgress);
						prevProgress = newProgress;
					}
				}
			}
		}

		/// <summary>
		/// Returns the bundle's secret key for the first recipient packet it holds, or null. No
		/// passphrase is needed for this lookup.
		/// </summary>
		public static PgpSecretKey GetDecryptionKey(PgpSecretKeyRingBundle secretKeyRingBundle, string inputFile)
		{
			using (Stream stream = File.OpenRead(inputFile))
			{
				return GetDecryptionKey(secretKeyRingBundle, stream);
			}
		}

		private static PgpSecretKey GetDecryptionKey(PgpSecretKeyRingBundle secretKeyRingBundle, Stream inputStream)
		{
			foreach (PgpPublicKeyEncryptedData enc in GetEncryptedDataObjects(inputStream))
			{
				PgpSecretKey pgpSecKey = secretKeyRingBundle.GetSecretKey(enc.KeyId);
				if (pgpSecKey != null)
				{
					return pgpSecKey;
				}
			}
			return null;
		}

		/// <summary>
		/// Same lookup as GetDecryptionKey, but returns the whole ring containing the matching key.
		/// </summary>
		public static PgpSecretKeyRing GetDecryptionKeyRing(PgpSecretKeyRingBundle secretKeyRingBundle, string inputFile)
		{
			using (Stream stream = File.OpenRead(inputFile))
			{
				return GetDecryptionKeyRing(secretKeyRingBundle, stream);
			}
		}

		private static PgpSecretKeyRing GetDecryptionKeyRing(PgpSecretKeyRingBundle secretKeyRingBundle, Stream inputStream)
		{
			foreach (PgpPublicKeyEncryptedData enc in GetEncryptedDataObjects(inputStream))
			{
				PgpSecretKeyRing pgpSecKey = secretKeyRingBundle.GetSecretKeyRing(enc.KeyId);
				if (pgpSecKey != null)
				{
					return pgpSecKey;
				}
			}
			return null;
		}

		/// <summary>
		/// Skips one leading object if it is not an encrypted data list. The cast throws when the
		/// next object is not one either, so input that is not encrypted surfaces as an
		/// InvalidCastException.
		/// </summary>
		private static IEnumerable GetEncryptedDataObjects(Stream inputStream)
		{
			PgpObjectFactory pgpF = new PgpObjectFactory(PgpUtilities.GetDecoderStream(inputStream));
			PgpObject o = pgpF?.NextPgpObject();
			PgpEncryptedDataList enc = (o is PgpEncryptedDataList) ? (o as PgpEncryptedDataList) : (PgpEncryptedDataList)pgpF.NextPgpObject();
			return enc.GetEncryptedDataObjects();
		}

		/// <summary>
		/// RSA and ElGamal variants map to localized names, and the other listed algorithms to
		/// their upper-cased enum name, so ECDsa gives ECDSA. Experimental ids share one label, and
		/// any other tag gets the unknown label.
		/// </summary>
		public static string GetPublicKeyAlgorithmTagString(PublicKeyAlgorithmTag algortihm)
		{
			switch (algortihm)
			{
				case PublicKeyAlgorithmTag.RsaGeneral://1
				case PublicKeyAlgorithmTag.RsaSign://3
				case PublicKeyAlgorithmTag.RsaEncrypt://2
					return Properties.Resources.Alg_RSA;
				case PublicKeyAlgorithmTag.ElGamalGeneral://20
				case PublicKeyAlgorithmTag.ElGamalEncrypt://16
					return Properties.Resources.Alg_ELGAMAL;
				case PublicKeyAlgorithmTag.Dsa://17
				case PublicKeyAlgorithmTag.EC://18
				case PublicKeyAlgorithmTag.DiffieHellman://21
				case PublicKeyAlgorithmTag.ECDsa://19
					return algortihm.ToString().ToUpper();
				case PublicKeyAlgorithmTag.Experimental_1://100
				case PublicKeyAlgorithmTag.Experimental_2://101
				case PublicKeyAlgorithmTag.Experimental_3://102
				case PublicKeyAlgorithmTag.Experimental_4://103
				case PublicKeyAlgorithmTag.Experimental_5://104
				case PublicKeyAlgorithmTag.Experimental_6://105
				case PublicKeyAlgorithmTag.Experimental_7://106
				case PublicKeyAlgorithmTag.Experimental_8://107
				case PublicKeyAlgorithmTag.Experimental_9://108
				case PublicKeyAlgorithmTag.Experimental_10://109
				case PublicKeyAlgorithmTag.Experimental_11://110
					return Properties.Resources.Alg_Experimental;
				default:
					// Not expecting a value of 0 ("Invalid")
					return Properties.Resources.Alg_Unknown;
			}
		}
	}
}
