using System.Linq;
using System.Windows.Forms;
using Xunit;

public class StartTests
{
  public const string UserID = "USER1ID0123456789ABC";

  [Fact]
  public void WithoutKeyFileShowsStartErrorAndEnds()
  {
    using (var app = new App(App.NewFolder()))
    {
      // Without MyKeys/KEY1 the program reports a start error and doesn't show the main form.
      Assert.Equal(StringDecryptor.MsgStartingError, app.Answer());
      Assert.True(app.Ended());
    }
  }

  [Fact]
  public void LevelOneKeyFileShowsUserAndNextLevelContractor()
  {
    string folder = App.NewFolder();
    KeyFile.Write(folder, KeyFile.Build(UserID, 1));
    using (var app = new App(folder))
    {
      MainForm main = app.WaitForm<MainForm>();
      app.Ui(() =>
      {
        Assert.Equal(UserID, App.Control<TextBox>(main, StringDecryptor.GlobalUserIDName).Text);
        Assert.Equal("1", App.Control<TextBox>(main, StringDecryptor.CurrentLevelName).Text);
        // Remaining count: 5 in total minus 2 used, as Build sets every counter.
        Assert.Equal("3", App.Control<Label>(main, StringDecryptor.QueryNumberName).Text);
        // The next-level contractor is ContractorKEY2, whose ID Build defaults to this value.
        Assert.Equal("CONTRACTOR2ID0000000", App.Control<TextBox>(main, StringDecryptor.ContractorIDNextLevelName).Text);
        Assert.Equal("Name2", App.Control<TextBox>(main, StringDecryptor.ContractorNameNextLevelName).Text);
        Assert.Equal("Coord2", App.Control<TextBox>(main, StringDecryptor.ContractorCoordNextLevelName).Text);
        // At level 1, only requesting a key, opening a license and info are enabled. Issuing keys
        // for levels 2 to 4 is disabled.
        Assert.Equal(new[] { true, false, false, false, true, true },
          new[] { "RequestKeyMenuItem", "IssueLevel2KeyMenuItem", "IssueLevel3KeyMenuItem", "IssueLevel4KeyMenuItem", "OpenLicense", "MenuInfo" }
            .Select(item => App.Item(main, item).Enabled));
      });
    }
  }
}
