using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

public class KeyTests
{
  private const string IssuerID = "ISSU0000000000000000";
  private const string RequesterID = "REQ1ISSU890123456789";
  // KeyGenerator.BuildKey(RequesterID, "abcd@mail"): its characters 8 to 12 are the issuer's first 4.
  private const string RequestKey = "7890REQ1ISSU89012345";

  private static string Folder(XDocument key)
  {
    string folder = App.NewFolder();
    KeyFile.Write(folder, key);
    return folder;
  }

  private static string Value(XDocument key, string section, string node, string field)
  {
    return key.Root.Element(section).Element(node).Element(field).Value;
  }

  private static IEnumerable<Control> AllControls(Control parent)
  {
    // Searches the whole control tree, because the dialog's file name box is nested in child
    // containers.
    return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
  }

  // Types the key into MainForm3 and presses Save; returns the message it shows.
  private static string Save(App app, MainForm3 form, string key, DialogResult answer = DialogResult.OK)
  {
    // Set through Ui so the text box is written on its own thread.
    app.Ui(() => App.Control<TextBox>(form, StringDecryptor.KeyTextBoxName).Text = key);
    // Posted rather than run through Ui, because saving shows a message box. Answer closes it with
    // the given result and returns its text.
    app.Post(App.Control<Button>(form, StringDecryptor.SaveButtonName).PerformClick);
    return app.Answer(answer);
  }

  // File › OpenLicense: picks the file in the open dialog; returns the message the window shows.
  private static string Activate(App app, MainForm main, string file)
  {
    app.Click(main, "OpenLicense");
    Form dialog = app.WaitForm("DialogForm");
    // The only editable combo box in the open dialog is its file name box.
    app.Ui(() => AllControls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file);
    app.Post(((Button)dialog.AcceptButton).PerformClick);
    return app.Answer();
  }

  [Fact]
  public void IssuedKeyFileActivatesNextLevel()
  {
    string issuer = Folder(KeyFile.Build(IssuerID, 2));
    // The key file is named by the prefix plus the level it unlocks.
    string keyFile = Path.Combine(issuer, StringDecryptor.KeyFilePrefix + "2");
    using (var app = new App(issuer))
    {
      MainForm main = app.WaitForm<MainForm>();
      app.Click(main, "IssueLevel2KeyMenuItem");
      Assert.Equal(StringDecryptor.SavedPrefix + "2" + StringDecryptor.SavedSuffix, Save(app, app.WaitForm<MainForm3>(), RequestKey));
      // Waits until MainForm3 has closed before reading the main form.
      app.WaitFor(() => Application.OpenForms.OfType<MainForm3>().Any() ? null : main);
      // Remaining count: 5 in total minus 3 used after this issue.
      Assert.Equal("2", app.Ui(() => App.Control<Label>(main, StringDecryptor.QueryNumberName).Text));
    }
    // The file holds the issuer ID (20 characters), the level (1) and the request key (20), 41
    // characters in all.
    Assert.Equal(IssuerID + "2" + RequestKey, FileDecryptor.DecryptFile(keyFile));
    Assert.Equal("3", Value(KeyFile.Read(issuer), "WorkCounter", "WorkCounterPrefix2", "WorkCounterUsed"));

    // The requester's programmID is its request key, and its level-2 contractor is the issuer.
    // Activation checks the file against both.
    string requester = Folder(KeyFile.Build(RequesterID, 1, RequestKey, IssuerID));
    using (var app = new App(requester))
    {
      MainForm main = app.WaitForm<MainForm>();
      Assert.StartsWith("Поздравляем!", Activate(app, main, keyFile));
      Assert.Equal("2", app.Ui(() => App.Control<TextBox>(main, StringDecryptor.CurrentLevelName).Text));
      // Once at level 2, the next level's contractor comes from ContractorKEY3.
      Assert.Equal("CONTRACTOR3", app.Ui(() => App.Control<TextBox>(main, StringDecryptor.ContractorIDNextLevelName).Text));
      Assert.True(app.Ui(() => App.Item(main, "IssueLevel2KeyMenuItem").Enabled));
    }
    XDocument activated = KeyFile.Read(requester);
    Assert.Equal("false", Value(activated, "policy", "policyKEY2", "Locked"));
    Assert.Equal("true", Value(activated, "policy", "policyKEY1", "GlobalUnLock"));
    Assert.Equal("false", activated.Root.Element("SettingElement").Value);
  }

  [Fact]
  public void InfoNoticeConfirmShowsMatchContractor()
  {
    string folder = Folder(KeyFile.Build(StartTests.UserID, 1));
    using (var app = new App(folder))
    {
      MainForm main = app.WaitForm<MainForm>();
      Panel panel1 = App.Control<Panel>(main, StringDecryptor.Panel1Name);
      app.Click(main, "MenuInfo");
      InfoForm info = app.WaitForm<InfoForm>();
      Assert.Contains(nameof(ResourceText.GetHeadingText), app.Ui(() => App.Control<RichTextBox>(info, StringDecryptor.InfoTextBoxName).Text));
      app.Ui(App.Control<Button>(info, StringDecryptor.CloseButtonName).PerformClick);
      Assert.True(app.Ui(() => App.Item(main, "MenuInfo").Enabled && !panel1.Visible));
      Assert.Equal("false", KeyFile.Read(folder).Root.Element("SettingElement").Value);

      app.Click(main, "MenuInfo");
      info = app.WaitForm<InfoForm>();
      app.Post(App.Control<Button>(info, StringDecryptor.ConfirmButtonName).PerformClick);
      Assert.Equal(StringDecryptor.ConfirmMessage, app.Answer());
      app.WaitFor(() => info.Visible ? null : info);
      app.Ui(() =>
      {
        Assert.True(panel1.Visible);
        Assert.False(App.Item(main, "MenuInfo").Enabled);
        Assert.Equal("Match2", App.Control<TextBox>(main, StringDecryptor.ContractorIDMatchName).Text);
        Assert.Equal("MatchName2", App.Control<TextBox>(main, StringDecryptor.ContractorNameMatchName).Text);
        Assert.False(App.Control<TextBox>(main, StringDecryptor.ContractorCoordMatchName).Visible);
        Assert.Equal("Global2", App.Control<TextBox>(main, StringDecryptor.GlobalUserIDMatchName).Text);
      });
    }
    Assert.Equal("true", KeyFile.Read(folder).Root.Element("SettingElement").Value);
  }

  [Fact]
  public void IssueRefusalsWriteNoFile()
  {
    string issuer = Folder(KeyFile.Build(IssuerID, 2));
    string keyFile = Path.Combine(issuer, StringDecryptor.KeyFilePrefix + "2");
    // Read before the app starts, so the end of the test can show KEY1 was left alone.
    byte[] key1 = File.ReadAllBytes(KeyFile.PathIn(issuer));
    using (var app = new App(issuer))
    {
      MainForm main = app.WaitForm<MainForm>();
      app.Click(main, "IssueLevel2KeyMenuItem");
      MainForm3 form = app.WaitForm<MainForm3>();
      Assert.Equal(StringDecryptor.EmptyKeyMessage, Save(app, form, ""));
      // 19 characters, one short of a full request key.
      Assert.Equal(StringDecryptor.InvalidKeyMessage, Save(app, form, RequestKey.Remove(19)));
      // Characters 8 to 11 don't match the issuer's first four, "ISSU".
      Assert.Equal(StringDecryptor.WrongKeyPrefix + "2" + StringDecryptor.WrongKeySuffix, Save(app, form, "7890REQ1XXXX89012345"));
      Assert.False(File.Exists(keyFile));

      File.WriteAllText(keyFile, "old");
      // Cancelling the overwrite prompt must keep the existing file.
      Assert.Equal(StringDecryptor.OverwritePrefix + "2" + StringDecryptor.OverwriteSuffix, Save(app, form, RequestKey, DialogResult.Cancel));
      Assert.Equal("old", File.ReadAllText(keyFile));
      File.Delete(keyFile);

      XDocument spent = KeyFile.Build(IssuerID, 2);
      // Used equals the total of 5, so no issues are left.
      spent.Root.Element("WorkCounter").Element("WorkCounterPrefix2").Element("WorkCounterUsed").Value = "5";
      KeyFile.Write(issuer, spent);
      // Read again because KEY1 was just rewritten, and this is now the content that must stay
      // unchanged.
      key1 = File.ReadAllBytes(KeyFile.PathIn(issuer));
      Assert.Equal(StringDecryptor.LimitReachedPrefix + "2" + StringDecryptor.LimitReachedSuffix, Save(app, form, RequestKey));
    }
    Assert.False(File.Exists(keyFile));
    Assert.Equal(key1, File.ReadAllBytes(KeyFile.PathIn(issuer)));
  }

  [Fact]
  public void ActivationRefusalsLeaveKeyFile()
  {
    string requester = Folder(KeyFile.Build(RequesterID, 1, RequestKey, IssuerID));
    byte[] key1 = File.ReadAllBytes(KeyFile.PathIn(requester));
    string file = Path.Combine(requester, "key");
    using (var app = new App(requester))
    {
      MainForm main = app.WaitForm<MainForm>();
      File.WriteAllText(file, "not a key file");
      // Not AES output: 14 bytes isn't a whole block, so decryption fails.
      Assert.StartsWith("Выбран неверный файл", Activate(app, main, file));
      FileDecryptor.EncryptFile(IssuerID + "3" + RequestKey, file);
      // Refused because a level-1 user can only activate level 2.
      Assert.StartsWith("Невозможно активировать ключ уровеня 3", Activate(app, main, file));
      // The issuer ID doesn't match the requester's level-2 contractor.
      FileDecryptor.EncryptFile("OTHER000000000000000" + "2" + RequestKey, file);
      Assert.StartsWith("Данный ключ не подлежит активации", Activate(app, main, file));
      // The request key's tail doesn't match the requester's programmID.
      FileDecryptor.EncryptFile(IssuerID + "2" + "7890REQ1ISSU8901XXXX", file);
      Assert.StartsWith("Данный ключ не подлежит активации", Activate(app, main, file));
      Assert.Equal("1", app.Ui(() => App.Control<TextBox>(main, StringDecryptor.CurrentLevelName).Text));
    }
    Assert.Equal(key1, File.ReadAllBytes(KeyFile.PathIn(requester)));
  }
}
