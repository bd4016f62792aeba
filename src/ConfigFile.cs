using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;
using System.Xml.Linq;

using System.Security.Cryptography;

/// <summary>
/// Settings live in an encrypted XML file; each call decrypts and parses the whole file, so reads
/// always see the latest saved value.
/// </summary>
public static class ConfigFile
{
	public static bool ReadEnabledFlag() 
	{
		
		//Путь к папке
		string path2 = System.IO.Path.Combine(Environment.CurrentDirectory, StringDecryptor.ᜉ);
		
		//Путь к файлу
		string path1 = System.IO.Path.Combine(path2, StringDecryptor.ᜋ);
		
		//Загрузка XDocument из расшифрованного файла
		XDocument xdoc = XDocument.Parse(FileDecryptor.DecryptFile(path1));
		
		IEnumerable<XElement> xconfigs = xdoc.Root.Elements(StringDecryptor.ᜍ);

		// First() throws if no matching element exists; Convert.ToBoolean throws unless the text
		// is "true" or "false", ignoring case.
		bool mvflag = System.Convert.ToBoolean(xconfigs.Select(par => par
		).First().Value.ToString()

		);

		return mvflag;
		

	}

	public static void SaveSetting(string value)
	{

		//Путь к папке
		string path2 = System.IO.Path.Combine(Environment.CurrentDirectory, StringDecryptor.ᜏ);

		//Путь к файлу
		string path1 = System.IO.Path.Combine(path2, StringDecryptor.ᜑ);
		
		//Загрузка XDocument из расшифрованного файла
		XDocument xdoc = XDocument.Parse(FileDecryptor.DecryptFile(path1));
		
		IEnumerable<XElement> xconfigs = xdoc.Root.Elements(StringDecryptor.l);

		// Only the first matching element changes; others keep their values.
		xconfigs.Select(par => par
		).First().Value = value;

		// Writing the whole document back re-encrypts it in place.
		FileDecryptor.EncryptFile(xdoc.ToString(), path1);
		
}

}
