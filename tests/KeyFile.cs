using System.IO;
using System.Linq;
using System.Xml.Linq;

// Builds a user's KEY1 as XML and writes it with the program's own FileDecryptor.
public static class KeyFile
{
  /// <summary>
  /// Levels above the given level are locked. Every work counter is 5 in total with 2 used.
  /// ContractorKEY2's ID can be set so a requester names its issuer.
  /// </summary>
  public static XDocument Build(string id, int level, string programmID = "PROGRAMMID", string contractor2 = "CONTRACTOR2ID0000000")
  {
    var levels = Enumerable.Range(1, 4);
    return new XDocument(new XElement("root",
      new XElement("GlobalUserIDSection", id),
      new XElement("programmID", programmID),
      new XElement("SettingElement", "false"),
      new XElement("policy", levels.Select(n => new XElement("policyKEY" + n,
        new XElement("Locked", n > level ? "true" : "false"), new XElement("GlobalUnLock", "false")))),
      new XElement("NextLevelContacts", levels.Select(n => new XElement("ContractorKEY" + n,
        new XElement("ID", n == 2 ? contractor2 : "CONTRACTOR" + n),
        new XElement("ContractorNameField", "Name" + n),
        new XElement("ContractorCoordField", "Coord" + n),
        new XElement("ExistGlobalKeyField", "+")))),
      new XElement("NextLevelContactsMatchForID", levels.Select(n => new XElement("ContractorIDMatch" + n,
        new XElement("ContractorIDMatchField", "Match" + n),
        new XElement("ContractorNameMatchField", "MatchName" + n),
        new XElement("ContractorCoordMatchField", ""),
        new XElement("ExistGlobalKeyMatchField", "Global" + n)))),
      new XElement("WorkCounter", levels.Select(n => new XElement("WorkCounterPrefix" + n,
        new XElement("WorkCounterTotal", "5"), new XElement("WorkCounterUsed", "2")))),
      new XElement("CheckSectionName", levels.Select(n => new XElement("CheckItemPrefix" + n, new XElement("CheckValueName", "")))),
      new XElement("UnlimitedSectionName", levels.Select(n => new XElement("UnlimitedItemPrefix" + n, new XElement("UnlimitedValueName", "false"))))));
  }

  public static string PathIn(string folder)
  {
    return Path.Combine(folder, "MyKeys", "KEY1");
  }

  public static void Write(string folder, XDocument key)
  {
    // WriteAllBytes doesn't create the MyKeys folder, so it has to exist already.
    FileDecryptor.EncryptFile(key.ToString(), PathIn(folder));
  }

  public static XDocument Read(string folder)
  {
    return XDocument.Parse(FileDecryptor.DecryptFile(PathIn(folder)));
  }
}
