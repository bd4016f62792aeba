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
		string folderPath = System.IO.Path.Combine(Environment.CurrentDirectory, StringDecryptor.EnabledFlagFolder);
		
		//Путь к файлу
		string filePath = System.IO.Path.Combine(folderPath, StringDecryptor.EnabledFlagFile);
		
		//Загрузка XDocument из расшифрованного файла
		XDocument xdoc = XDocument.Parse(FileDecryptor.DecryptFile(filePath));
		
		IEnumerable<XElement> xconfigs = xdoc.Root.Elements(StringDecryptor.EnabledFlagElement);

		// First() throws if no matching element exists; Convert.ToBoolean throws unless the text
		// is "true" or "false", ignoring case.
		bool enabled = System.Convert.ToBoolean(xconfigs.First().Value.ToString());

		return enabled;
		

	}

	public static void SaveSetting(string value)
	{

		//Путь к папке
		string folderPath = System.IO.Path.Combine(Environment.CurrentDirectory, StringDecryptor.SettingFolder);

		//Путь к файлу
		string filePath = System.IO.Path.Combine(folderPath, StringDecryptor.SettingFile);
		
		//Загрузка XDocument из расшифрованного файла
		XDocument xdoc = XDocument.Parse(FileDecryptor.DecryptFile(filePath));
		
		IEnumerable<XElement> xconfigs = xdoc.Root.Elements(StringDecryptor.SettingElement);

		// Only the first matching element changes; others keep their values.
		xconfigs.First().Value = value;

		// Writing the whole document back re-encrypts it in place.
		FileDecryptor.EncryptFile(xdoc.ToString(), filePath);
		
}

}
