using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The key file's own format: UTF-8 text under AES with the key and IV held here.
/// </summary>
public static class FileDecryptor
{
	private static readonly byte[] Key = { 0x79, 0x2D, 0x9C, 0x16, 0xFE, 0x4A, 0x4C, 0xD7, 0x47, 0x07, 0xF4, 0x4B, 0xBA, 0xC1, 0x45, 0xD6,
		0x12, 0xFB, 0x3E, 0x26, 0xB7, 0x3F, 0x96, 0x0D, 0xEF, 0x32, 0xBB, 0x76, 0x7A, 0xAA, 0x52, 0x57 };
	private static readonly byte[] IV = { 0x91, 0x2E, 0x5B, 0xC7, 0x08, 0x64, 0xFA, 0x33, 0xAD, 0x1F, 0x86, 0x50, 0xE2, 0x79, 0x0C, 0xB4 };

	/// <summary>
	/// Throws if the file is missing, or if its length isn't a multiple of the 16-byte AES block,
	/// or if its padding is bad.
	/// </summary>
	public static string DecryptFile(string path)
	{
		using (Aes aes = Aes.Create())
		using (ICryptoTransform decryptor = aes.CreateDecryptor(Key, IV))
		{
			byte[] data = File.ReadAllBytes(path);
			return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
		}
	}

	public static void EncryptFile(string text, string path)
	{
		using (Aes aes = Aes.Create())
		using (ICryptoTransform encryptor = aes.CreateEncryptor(Key, IV))
		{
			byte[] data = Encoding.UTF8.GetBytes(text);
			// The output is padded up to whole 16-byte blocks. For example, a 41-character ASCII
			// key becomes 48 bytes.
			File.WriteAllBytes(path, encryptor.TransformFinalBlock(data, 0, data.Length));
		}
	}
}
