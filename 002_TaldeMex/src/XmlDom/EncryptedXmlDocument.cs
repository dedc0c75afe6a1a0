/*
 * Extends XmlDocument so that files or streams carrying the DesCrypto trailer are decrypted into
 * an in-memory buffer before parsing, while plain ones are parsed directly. The Save overrides
 * write encrypted output, and only the SaveBase methods write plain XML. A plain file loaded by
 * path is remembered and encrypted in place when the object is finalized. _decryptedBuffer is
 * shared by the load paths and Save(Stream), and each encrypted load replaces it with a fresh
 * MemoryStream.
 */
using System;
using System.IO;
using System.Xml;
using SyvoMex;
using ActivityLogging;
using RegistryAccess;
using Resources3;
using FileCryptography;

namespace XmlDom;

internal class EncryptedXmlDocument : XmlDocument, IDisposable
{
	private bool _encryptionEnabled = true;

	private MemoryStream _decryptedBuffer = new MemoryStream();

	private bool _encryptPlainFileOnRelease = false;

	private string _plainFilePath = "";

	public EncryptedXmlDocument()
	{
		// A null resolver stops parsing from fetching external DTDs or entities.
		XmlResolver = null;
		RegistryHelper registryHelper = RegistryHelper.GetInstance();
		if (registryHelper.KeyExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(124338)))
		{
			registryHelper.CreateKey(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(124338));
		}
		// The flag stays true unless this registry value exists and differs from the string-table
		// entry it is compared with.
		if (registryHelper.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(124338), StringTable.GetString2(124400)))
		{
			_encryptionEnabled = registryHelper.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(124338), StringTable.GetString2(124400)) == StringTable.GetString2(57888);
		}
	}

	/// <summary>
	/// Encrypts a plain file loaded by path into a temporary file and copies that over the
	/// original. Files that are gone or already carry the trailer are skipped.
	/// </summary>
	~EncryptedXmlDocument()
	{
		_decryptedBuffer.Close();
		if (_encryptPlainFileOnRelease && File.Exists(_plainFilePath) && !DesCrypto.IsEncryptedFile(_plainFilePath))
		{
			string tempFileName = Path.GetTempFileName();
			DesCrypto.EncryptFile(_plainFilePath, tempFileName);
			File.Copy(tempFileName, _plainFilePath, overwrite: true);
		}
	}

	public void Dispose()
	{
		_decryptedBuffer.Dispose();
	}

	public override void Load(Stream inStream)
	{
		try
		{
			// HasEncryptionTrailer leaves the stream at position 0, so either branch parses from
			// the start.
			if (DesCrypto.HasEncryptionTrailer(inStream))
			{
				try
				{
					if (_decryptedBuffer != null)
					{
						_decryptedBuffer.Close();
						_decryptedBuffer.Dispose();
						_decryptedBuffer = new MemoryStream();
					}
				}
				catch
				{
				}
				// DecryptStream closes inStream; when it fails, base.Load is not reached.
				if (DesCrypto.DecryptStream(inStream, _decryptedBuffer))
				{
					_decryptedBuffer.Seek(0L, SeekOrigin.Begin);
					base.Load(_decryptedBuffer);
				}
			}
			else
			{
				// Parse failures are SystemExceptions and are swallowed below, so callers get no
				// error.
				base.Load(inStream);
			}
		}
		catch (SystemException)
		{
		}
	}

	public void LoadEncrypted(string filename)
	{
		try
		{
			if (DesCrypto.IsEncryptedFile(filename))
			{
				try
				{
					if (_decryptedBuffer != null)
					{
						_decryptedBuffer.Close();
						_decryptedBuffer.Dispose();
						_decryptedBuffer = new MemoryStream();
					}
				}
				catch
				{
				}
				if (DesCrypto.DecryptFileToStream(filename, _decryptedBuffer))
				{
					_decryptedBuffer.Seek(0L, SeekOrigin.Begin);
					base.Load(_decryptedBuffer);
				}
			}
			else
			{
				// Plain files are parsed as-is and marked, so the finalizer encrypts them later.
				base.Load(filename);
				_plainFilePath = filename;
				_encryptPlainFileOnRelease = true;
			}
		}
		catch (SystemException)
		{
		}
	}

	public override void Load(string filename)
	{
		try
		{
			if (DesCrypto.IsEncryptedFile(filename))
			{
				try
				{
					if (_decryptedBuffer != null)
					{
						_decryptedBuffer.Close();
						_decryptedBuffer.Dispose();
						_decryptedBuffer = new MemoryStream();
					}
				}
				catch
				{
				}
				if (DesCrypto.DecryptFileToStream(filename, _decryptedBuffer))
				{
					_decryptedBuffer.Seek(0L, SeekOrigin.Begin);
					base.Load(_decryptedBuffer);
				}
			}
			else
			{
				base.Load(filename);
				_plainFilePath = filename;
				_encryptPlainFileOnRelease = true;
			}
		}
		catch (SystemException ex)
		{
			// Unlike LoadEncrypted, this overload logs the failure message and file name instead
			// of dropping it silently.
			XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(124416), ex.Message + StringTable.GetString2(124446) + filename, true);
		}
	}

	public override void Save(Stream outStream)
	{
		try
		{
			// Truncates and reuses the shared buffer, serializes into it, rewinds, and encrypts it
			// into outStream. EncryptStream closes the buffer, and any failure is swallowed.
			if (_decryptedBuffer != null)
			{
				_decryptedBuffer.SetLength(0L);
				base.Save(_decryptedBuffer);
				_decryptedBuffer.Flush();
				_decryptedBuffer.Seek(0L, SeekOrigin.Begin);
				DesCrypto.EncryptStream(_decryptedBuffer, outStream);
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Writes unencrypted XML, bypassing the overrides.
	/// </summary>
	public void SaveBaseToStream(Stream outStream)
	{
		base.Save(outStream);
	}

	public void SaveBaseToFile(string filename)
	{
		base.Save(filename);
	}

	public override void Save(string filename)
	{
		try
		{
			try
			{
				string directoryName = Path.GetDirectoryName(filename);
				// Directory-creation errors are ignored; a real problem then surfaces when the
				// target file is opened below.
				PathHelper.DirectoryCreate(directoryName);
			}
			catch
			{
			}
			MemoryStream memoryStream = new MemoryStream();
			base.Save(memoryStream);
			memoryStream.Flush();
			memoryStream.Seek(0L, SeekOrigin.Begin);
			// The target is truncated and the trailer appended, so the next Load detects the file
			// as encrypted.
			DesCrypto.EncryptStreamToFile(memoryStream, filename);
		}
		catch (SystemException)
		{
			// Errors from serializing or opening the target file reach the caller, while a failure
			// inside EncryptStream only returns an ignored false.
			throw;
		}
	}
}
