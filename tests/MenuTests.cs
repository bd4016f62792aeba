using System.Windows.Forms;
using Xunit;

public class MenuTests
{
  private static App Start()
  {
    string folder = App.NewFolder();
    // Level 1 leaves issuing disabled but allows the request and license items.
    KeyFile.Write(folder, KeyFile.Build(StartTests.UserID, 1));
    return new App(folder);
  }

  [Fact]
  public void RequestKeyMenuItemBuildsRequestKeyFromMail()
  {
    using (App app = Start())
    {
      MainForm main = app.WaitForm<MainForm>();
      app.Click(main, "RequestKeyMenuItem");
      MainForm2 form = app.WaitForm<MainForm2>();
      TextBox mail = App.Control<TextBox>(form, StringDecryptor.MailTextBoxName);
      TextBox key = App.Control<TextBox>(form, StringDecryptor.RequestKeyTextBoxName);
      Button build = App.Control<Button>(form, StringDecryptor.BuildKeyButtonName);
      Assert.Equal(StartTests.UserID, app.Ui(() => App.Control<TextBox>(form, StringDecryptor.UserIDTextBoxName).Text));

      // 'a' 'b' 'c' 'd' are bytes 97 to 100: their last digits, then the ID's first 16 characters.
      app.Ui(() => { mail.Text = "abcd@mail"; build.PerformClick(); });
      Assert.Equal("7890" + StartTests.UserID.Remove(16), app.Ui(() => key.Text));

      app.Ui(() => mail.Text = "");
      // Posted, because an empty mail shows a message box instead of a key.
      app.Post(build.PerformClick);
      Assert.Equal(StringDecryptor.MissingMailMessage, app.Answer());
      // The key box is reset, so no stale key from the last build stays visible.
      Assert.Equal(StringDecryptor.EmptyKey, app.Ui(() => key.Text));

      app.Ui(App.Control<Button>(form, StringDecryptor.MainForm2CloseButtonName).PerformClick);
      Assert.False(app.Ui(() => form.Visible));
    }
  }

  [Fact]
  public void HelpItemsOpenTheirFormsAndExitEnds()
  {
    using (App app = Start())
    {
      MainForm main = app.WaitForm<MainForm>();
      // Each pair is a menu item and the Name of the form it opens.
      string[][] items = { new[] { "ProductInfoMenuItem", "ProductInfoForm" }, new[] { "MenuAbout", "AboutBox" }, new[] { "LicenseMenuItem", "LicenseForm" } };
      foreach (string[] item in items)
      {
        app.Click(main, item[0]);
        Form help = app.WaitForm(item[1]);
        app.Ui(App.Control<Button>(help, StringDecryptor.HelpCloseButtonName).PerformClick);
        Assert.False(app.Ui(() => help.Visible));
      }
      app.Click(main, "ExitMenuItem");
      // Exit must end the whole application, not just close the main form.
      Assert.True(app.Ended());
    }
  }
}
