/*
 * Encrypts and decrypts whole files or streams with DES, using one fixed key and an IV built from
 * the first eight characters of a string-table entry. Encrypted output is marked by a plain
 * trailer string written after the ciphertext. The file and stream wrappers only open FileStreams
 * and pass them to EncryptStream or DecryptStream, which do the work. HasEncryptionTrailer and
 * IsEncryptedFile detect encrypted data by comparing the final bytes with that trailer, and
 * DecryptStream cuts the trailer off before decrypting.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Resources3;

namespace FileCryptography;

internal class DesCrypto
{
	/// <summary>
	/// Eight-byte DES key shared by EncryptStream and DecryptStream, so data only round-trips while
	/// both use this same value.
	/// </summary>
	private static byte[] Key = new byte[8] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };

	/// <summary>
	/// Only the first eight characters are used, UTF-8 encoded, as the IV; a shorter entry makes
	/// Substring throw, and the encrypt or decrypt call then returns false.
	/// </summary>
	private static string InitVectorText = StringTable.GetString2(124482);

	public static bool EncryptFile(string sourcePath, string targetPath)
	{
		FileStream fileStream = new FileStream(sourcePath, FileMode.Open, FileAccess.Read);
		FileStream fileStream2 = new FileStream(targetPath, FileMode.OpenOrCreate, FileAccess.Write);
		bool result = EncryptStream(fileStream, fileStream2);
		fileStream.Close();
		fileStream2.Close();
		return result;
	}

	public static bool EncryptStreamToFile(Stream source, string targetPath)
	{
		FileStream fileStream = new FileStream(targetPath, FileMode.OpenOrCreate, FileAccess.Write);
		bool result = EncryptStream(source, fileStream);
		fileStream.Close();
		return result;
	}

	public static bool EncryptFileToStream(string sourcePath, Stream target)
	{
		FileStream fileStream = new FileStream(sourcePath, FileMode.Open, FileAccess.Read);
		bool result = EncryptStream(fileStream, target);
		fileStream.Close();
		return result;
	}

	/// <summary>
	/// Reads the source from its start in 100-byte chunks until Length bytes are consumed and
	/// returns true on success. The source is closed either way, while the target stays open on
	/// success and is closed on failure.
	/// </summary>
	public static bool EncryptStream(Stream source, Stream target)
	{
		byte[] key = Key;
		try
		{
			source.Seek(0L, SeekOrigin.Begin);
			byte[] iV = Encoding.UTF8.GetBytes(InitVectorText.Substring(0, 8));
			// Truncating first stops leftover bytes of an older, longer target from trailing the
			// new output.
			target.SetLength(0L);
			byte[] buffer = new byte[100];
			long totalRead = 0L;
			long length = source.Length;
			int bytesRead = 0;
			DES dES = new DESCryptoServiceProvider();
			CryptoStream cryptoStream = new CryptoStream(target, dES.CreateEncryptor(key, iV), CryptoStreamMode.Write);
			while (totalRead < length)
			{
				bytesRead = source.Read(buffer, 0, 100);
				cryptoStream.Write(buffer, 0, bytesRead);
				totalRead += bytesRead;
			}
			byte[] trailer = Encoding.Default.GetBytes(StringTable.GetString2(124454));
			// FlushFinalBlock pads and writes the last block before the trailer goes straight to
			// the target. The trailer therefore sits unencrypted after the ciphertext and can be
			// found and cut off by byte count.
			cryptoStream.FlushFinalBlock();
			target.Write(trailer, 0, trailer.Length);
			source.Close();
			target.Flush();
			return true;
		}
		catch (Exception)
		{
			source.Close();
			target.Close();
			return false;
		}
	}

	/// <summary>
	/// Compares the last trailer-length bytes and then rewinds to 0, so callers can read from the
	/// start. Any exception, such as a stream too short to seek back that far, yields false.
	/// </summary>
	public static bool HasEncryptionTrailer(Stream stream)
	{
		try
		{
			string trailer = StringTable.GetString2(124454);
			byte[] buffer = new byte[12];
			stream.Seek(stream.Length - trailer.Length, SeekOrigin.Begin);
			stream.Read(buffer, 0, trailer.Length);
			stream.Seek(0L, SeekOrigin.Begin);
			return Encoding.Default.GetString(buffer) == trailer;
		}
		catch
		{
		}
		return false;
	}

	public static bool IsEncryptedFile(string path)
	{
		try
		{
			FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
			string trailer = StringTable.GetString2(124454);
			byte[] buffer = new byte[12];
			// A file no longer than the trailer is reported as not encrypted, since it cannot hold
			// ciphertext plus trailer.
			if (fileStream.Length > trailer.Length)
			{
				fileStream.Seek(fileStream.Length - trailer.Length, SeekOrigin.Begin);
				fileStream.Read(buffer, 0, trailer.Length);
				fileStream.Seek(0L, SeekOrigin.Begin);
				fileStream.Close();
				return Encoding.Default.GetString(buffer) == trailer;
			}
			fileStream.Close();
			return false;
		}
		catch
		{
		}
		return false;
	}

	public static bool DecryptFile(string sourcePath, string targetPath)
	{
		FileStream fileStream = new FileStream(sourcePath, FileMode.Open, FileAccess.Read);
		FileStream fileStream2 = new FileStream(targetPath, FileMode.OpenOrCreate, FileAccess.Write);
		bool result = DecryptStream(fileStream, fileStream2);
		fileStream.Close();
		fileStream2.Close();
		return result;
	}

	public static bool DecryptFileToStream(string sourcePath, Stream target)
	{
		FileStream fileStream = new FileStream(sourcePath, FileMode.Open, FileAccess.Read);
		bool result = DecryptStream(fileStream, target);
		fileStream.Close();
		return result;
	}

	public static bool DecryptStreamToFile(Stream source, string targetPath)
	{
		FileStream fileStream = new FileStream(targetPath, FileMode.OpenOrCreate, FileAccess.Write);
		bool result = DecryptStream(source, fileStream);
		fileStream.Close();
		return result;
	}

	/// <summary>
	/// Sends every byte except the trailer through the decryptor and rewinds the target to 0 so the
	/// plaintext can be read at once; the source is closed and the target stays open.
	/// </summary>
	public static bool DecryptStream(Stream source, Stream target)
	{
		byte[] key = Key;
		try
		{
			source.Seek(0L, SeekOrigin.Begin);
			byte[] iV = Encoding.UTF8.GetBytes(InitVectorText.Substring(0, 8));
			target.SetLength(0L);
			byte[] buffer = new byte[100];
			long totalRead = 0L;
			long length = source.Length;
			int bytesRead = 0;
			DES dES = new DESCryptoServiceProvider();
			CryptoStream cryptoStream = new CryptoStream(target, dES.CreateDecryptor(key, iV), CryptoStreamMode.Write);
			byte[] trailer = Encoding.Default.GetBytes(StringTable.GetString2(124454));
			while (totalRead < length)
			{
				long chunkStart = totalRead;
				bytesRead = source.Read(buffer, 0, 100);
				totalRead += bytesRead;
				// Take a length of 250 with a 10-byte trailer, so the limit is 240. Reads ending
				// at 100 and 200 are written whole, and the read ending at 250 writes only 240 -
				// 200 = 40 bytes, so the trailer never reaches the decryptor.
				if (totalRead < length - trailer.Length)
				{
					cryptoStream.Write(buffer, 0, bytesRead);
					continue;
				}
				cryptoStream.Write(buffer, 0, (int)(length - trailer.Length - chunkStart));
				break;
			}
			// Strips padding and emits the last plaintext block; ciphertext made with another key
			// or corrupted data throws here, and the method returns false.
			cryptoStream.FlushFinalBlock();
			source.Close();
			target.Flush();
			target.Seek(0L, SeekOrigin.Begin);
			return true;
		}
		catch (Exception)
		{
			source.Close();
			return false;
		}
	}
}
