/*
 * Runs a single Windows Forms window that loads a key document from a file under the working
 * directory, decrypts it with FileDecryptor, parses it as XML, derives the user's level ("1" to
 * "4"), and shapes the menus and panels from that level. MainForm_Load fills pXmlDocKeyBody and
 * CurrentLevel first. DisplayMenuState, DisplayNextLevelContacts and DisplayUserState then read
 * both fields, so they must run after the parse. The menu handlers open other dialogs, then
 * re-read the file or repeat the display calls so the counter and panels match the document.
 * OpenLicense_Click checks a chosen key file against the document, writes two flags back through
 * FileDecryptor.EncryptFile, and repeats the display sequence.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

public class MainForm : Form
{
	#region Объявление переменнных

	private Label label1;
	private TextBox txtCurrentLevel;
	private Label label11;
	private Label label9;
	private TextBox txt1SGlobalUserID;
	private MenuStrip menuStrip;
	private ToolStripMenuItem MenuFile;
	private ToolStripMenuItem RequestKeyMenuItem;
	private ToolStripMenuItem IssueLevel2KeyMenuItem;
	private ToolStripMenuItem IssueLevel3KeyMenuItem;
	private ToolStripMenuItem IssueLevel4KeyMenuItem;
	private ToolStripSeparator SepraratorInfo;
	private ToolStripMenuItem OpenLicense;
	private ToolStripMenuItem MenuInfo;
	private ToolStripSeparator SepraratorMenuExit;
	private ToolStripMenuItem ExitMenuItem;
	private ToolStripMenuItem MenuHelp;
	private ToolStripMenuItem MenuAbout;
	private ToolStripMenuItem LicenseMenuItem;
	private Panel panel2;
	private OpenFileDialog LoadKeyDialog;
	private Panel HeaderPanel;
	private Label label34;
	private Panel panel1;
	private Label label2;
	private TextBox txtGlobalUserIDToNextLevel;
	private TextBox txtContractorNameNextLevel;
	private TextBox txtContractoreCoordNextLevel;
	private TextBox txtContractorIDNextLevel;
	private Label lblContractorID;
	private Label label13;
	private Label lblContractorName;
	private Label label10;
	private TextBox txtGlobalUserIDMatchNextLevel;
	private TextBox txtContractorNameMatchNextLevel;
	private TextBox txtContractoreCoordMatchNextLevel;
	private TextBox txtContractorIDMatchNextLevel;
	private Label lblContractorIDMatch;
	private Label label14;
	private Label lblContractorNameMatch;
	private Label lblConstractorCoordMatch;
	private Label lbNoKeyActive;
	private Label lbCanUseGlobalKey;
	private Label lblQueryNumber;
	private ToolStripMenuItem ProductInfoMenuItem;
	#endregion

	/// <summary>
	/// Folder and file of the key document. MainForm_Load sets them, and GetProgramCounter and
	/// OpenLicense_Click overwrite them, so a later read through KeyFilePath uses whichever path
	/// was assigned last.
	/// </summary>
	private string KeyFolderPath = "";
	private string KeyFilePath = "";
	/// <summary>
	/// Parsed key document shared by every reader in the form. It is null until MainForm_Load
	/// parses it, so any display method run before that would throw.
	/// </summary>
	private XDocument pXmlDocKeyBody = null;
	/// <summary>
	/// Level kept as a string and compared with "1" to "4". It stays "1" until
	/// Get1SUserPolicyStatus replaces it.
	/// </summary>
	private string CurrentLevel = "1";
	public bool IsReadOnly = false;
	private System.ComponentModel.IContainer components = null;

	public MainForm()
	{
		InitializeComponent();
	}


private void MainForm_Load(object sender, EventArgs e)
{
    panel2.Visible = true;
    panel1.Visible = true;
    label11.Visible = true;
    
    // Both paths are relative to the process working directory, so launching from another
    // directory looks for the key somewhere else.
    KeyFolderPath = System.IO.Path.Combine(Environment.CurrentDirectory, StringDecryptor.MyKeys);
    KeyFilePath = System.IO.Path.Combine(KeyFolderPath, StringDecryptor.KEY1);
    bool exists = System.IO.Directory.Exists(KeyFolderPath);
    if (!exists)
    {
      // The folder is created even when the file check below will fail, so a first run leaves an
      // empty folder behind.
      System.IO.Directory.CreateDirectory(KeyFolderPath);
    }

    exists = System.IO.File.Exists(KeyFilePath);
    if (!exists)
    {
      MessageBox.Show(StringDecryptor.MsgStartingError);
      // Application.Exit returns to this method. The display calls sit in the else branch so they
      // never run without a parsed document.
      Application.Exit();
    }
    else
    {
      try
      {
        // Any failure while decrypting, parsing or reading a required node lands in the catch
        // below. That catch only shows a message, and the form stays open with whatever state had
        // been reached.
        pXmlDocKeyBody = XDocument.Parse( FileDecryptor.DecryptFile( KeyFilePath ) );
        CurrentLevel = Get1SUserPolicyStatus();
        // проверить на последний уровень и отобразить соотв. интерфейс
        if ( CurrentLevel == "4")
        {
                // DisplayMenuState and DisplayUserState also disable this item at level 4. This
                // line covers the case where a later step throws before they run.
                MenuInfo.Enabled = false;
        }

        // Первая загрузка данных из файла ключей
        this.DisplayMenuState();
        // Order matters here. DisplayNextLevelContacts may hide rows of panel2, which auto-sizes,
        // and DisplayUserState then places panel1 from panel2.Bottom and, at level 4, hides both
        // panels.
        this.DisplayNextLevelContacts();
        this.DisplayUserState();
            
      }
      catch
      {
        MessageBox.Show(StringDecryptor.MsgParserError);
      }
    }
}


/// <summary>
/// Enables issue items cumulatively: level n enables the issue items for levels 2 to n, so "3"
/// enables 2 and 3 but not 4. A value matching no case leaves every item as it was. Only level 4
/// disables OpenLicense and MenuInfo, and nothing here re-enables them.
/// </summary>
private void DisplayMenuState()
	{
		switch ( CurrentLevel )
		{
				case "1":
						RequestKeyMenuItem.Enabled = true;
						IssueLevel2KeyMenuItem.Enabled = false;
						IssueLevel3KeyMenuItem.Enabled = false;
						IssueLevel4KeyMenuItem.Enabled = false;
						break;

				case "2":
						RequestKeyMenuItem.Enabled = true;
						IssueLevel2KeyMenuItem.Enabled = true;
						IssueLevel3KeyMenuItem.Enabled = false;
						IssueLevel4KeyMenuItem.Enabled = false;
						break;

				case "3":
						RequestKeyMenuItem.Enabled = true;
						IssueLevel2KeyMenuItem.Enabled = true;
						IssueLevel3KeyMenuItem.Enabled = true;
						IssueLevel4KeyMenuItem.Enabled = false;
						break;

				case "4":
						RequestKeyMenuItem.Enabled = true;
						IssueLevel2KeyMenuItem.Enabled = true;
						IssueLevel3KeyMenuItem.Enabled = true;
						IssueLevel4KeyMenuItem.Enabled = true;
						OpenLicense.Enabled = false;
						MenuInfo.Enabled = false;
						break;
		}
	}

	/// <summary>
	/// Fills two panels with contacts for level CurrentLevel+1, each block in its own try so a
	/// missing node in the first still lets the second run. Each lookup takes root children with a
	/// section name, then their child named by a prefix plus the next level (level "2" looks for
	/// prefix + "3"), then the first descendant with the field name. First throws when nothing
	/// matches, and the catch reports that.
	/// </summary>
	private void DisplayNextLevelContacts()
	{
		// Пытаемся загрузить данные из секции NextLevelContacts на 1 уровень выше
		// текущего если мы не достигли самого высокого
		try
		{
				// Не самый верхний уровень
				if ( System.Convert.ToInt32(CurrentLevel) + 1 < 5 )
				{
						// The level test above limits this to levels 1 to 3. At "4" the panel is
						// left as built, and DisplayUserState hides it.
						IEnumerable<XElement> nextLevelContacts = pXmlDocKeyBody.Root.Elements( StringDecryptor.NextLevelContactsForID );

						this.txtContractorIDNextLevel.Text = nextLevelContacts.Elements(
										StringDecryptor.ContractorID + ( System.Convert.ToInt32(CurrentLevel)+1 )
								).Descendants().Where(
										par => par.Name == StringDecryptor.ContractorIDField
								).First().Value.ToString().Trim();

						nextLevelContacts = pXmlDocKeyBody.Root.Elements( StringDecryptor.NextLevelContactsForName );

						this.txtContractorNameNextLevel.Text = nextLevelContacts.Elements(
										StringDecryptor.ContractorName + ( System.Convert.ToInt32(CurrentLevel)+1 )
								).Descendants().Where(
										par => par.Name == StringDecryptor.ContractorNameField
								).First().Value.ToString().Trim();

						/*
						 * Запросить координаты на следующем уровне
						 */
						nextLevelContacts = pXmlDocKeyBody.Root.Elements( StringDecryptor.NextLevelContactsForCoord );

						string contractorCoordForNextLevel = nextLevelContacts.Elements(
										StringDecryptor.ContractorCoord + ( System.Convert.ToInt32(CurrentLevel)+1 )
								).Descendants().Where(
										par => par.Name == StringDecryptor.ContractorCoordField
								).First().Value.ToString().Trim();

						//if координаты не равно пустому полю вывести на форму
						if( !string.IsNullOrEmpty(contractorCoordForNextLevel))
						{
								this.txtContractoreCoordNextLevel.Text = contractorCoordForNextLevel;
						}
						else //скрыть поле
						{
                // The coordinate row is hidden and the global-ID label and box move up to y=83 to
                // close the gap. The other branch sets only the text, so these changes persist
                // across later calls.
                this.label10.Visible = false;
								this.txtContractoreCoordNextLevel.Visible = false;
                this.txtContractoreCoordNextLevel.Size = new Size(0,0);
                this.label13.Location = new Point(4,83);
                this.txtGlobalUserIDToNextLevel.Location = new Point(61,83);
						}

						//запросить existGlobalKeySignature
						nextLevelContacts = pXmlDocKeyBody.Root.Elements( StringDecryptor.NextLevelContactsForGlobalKey );

						// A value of "+" means there is no signature to show. Any other value,
						// including an empty string, is written to the box.
						string existGlobalKeySignature = nextLevelContacts.Elements(
										StringDecryptor.ExistGlobalKeySignature + ( System.Convert.ToInt32(CurrentLevel)+1 )
								).Descendants().Where(
										par => par.Name == StringDecryptor.ExistGlobalKeyField
								).First().Value.ToString().Trim();

						//if не равно неопределенному вывести на панель
						if( existGlobalKeySignature != "+"  )
						{
								this.txtGlobalUserIDToNextLevel.Text = existGlobalKeySignature;
						}
						else // скрыть поле
						{
								// Only visibility and size change here; the row keeps its
								// position.
								this.label13.Visible = false;
								this.txtGlobalUserIDToNextLevel.Visible = false;
								this.txtGlobalUserIDToNextLevel.Size = new Size(0,0);

						}
				}

		}
		catch (Exception e)
		{
				MessageBox.Show( StringDecryptor.ErrorNextLevelContacts + e.Message );
		}

		// Пытаемся загрузить данные из секции NextLevelContractsMatch на следующем уровне
		try
		{
				// Если мы еще не достигли верхнего уровня
				if ( System.Convert.ToInt32(CurrentLevel) + 1 < 5 )
				{
						// Same lookup pattern as the first block, against the match sections for
						// the same next level, filling panel1.
						IEnumerable<XElement> nextLevelContractsMatch = pXmlDocKeyBody.Root.Elements( StringDecryptor.NextLevelContactsMatchForID );

						this.txtContractorIDMatchNextLevel.Text = nextLevelContractsMatch.Elements(
										StringDecryptor.ContractorIDMatch + ( System.Convert.ToInt32(CurrentLevel)+1 )
								).Descendants().Where(
										par => par.Name == StringDecryptor.ContractorIDMatchField
								).First().Value.ToString().Trim();

						nextLevelContractsMatch = pXmlDocKeyBody.Root.Elements( StringDecryptor.NextLevelContactsMatchForName );

						this.txtContractorNameMatchNextLevel.Text = nextLevelContractsMatch.Elements(
										StringDecryptor.ContractorNameMatch + ( System.Convert.ToInt32(CurrentLevel)+1 )
								).Descendants().Where(
										par => par.Name == StringDecryptor.ContractorNameMatchField
								).First().Value.ToString().Trim();

						/*
						 * Запрос координат регистратора на следующем уровне
						 */
						nextLevelContractsMatch = pXmlDocKeyBody.Root.Elements( StringDecryptor.NextLevelContactsMatchForCoord );

						string contractorCoordMatchForNextLevel = nextLevelContractsMatch.Elements(
										StringDecryptor.ContractorCoordMatch + ( System.Convert.ToInt32(CurrentLevel)+1 )
								).Descendants().Where(
										par => par.Name == StringDecryptor.ContractorCoordMatchField
								).First().Value.ToString().Trim();

						// if координаты не равно пустому полю вывести на форму
						if( !string.IsNullOrEmpty(contractorCoordMatchForNextLevel))
						{
								this.txtContractoreCoordMatchNextLevel.Text = contractorCoordMatchForNextLevel;
						}
						else // скрыть поле
						{
								this.lblConstractorCoordMatch.Visible = false;
								this.txtContractoreCoordMatchNextLevel.Visible = false;
								this.txtContractoreCoordMatchNextLevel.Size = new Size(0,0);
								// Moved to y=107 to take the hidden coordinate row's place,
								// mirroring the first block.
								this.label14.Location = new Point(4,107);
								this.txtGlobalUserIDMatchNextLevel.Location = new Point(61,107);
						}

						// запросить existGlobalMatchKeySignature
						nextLevelContractsMatch = pXmlDocKeyBody.Root.Elements( StringDecryptor.NextLevelContactsMatchForGlobalKey );

						string existGlobalMatchKeySignature = nextLevelContractsMatch.Elements(
										StringDecryptor.ExistGlobalKeyMatchSignature + ( System.Convert.ToInt32(CurrentLevel)+1)
								).Descendants().Where(
										par => par.Name == StringDecryptor.ExistGlobalKeyMatchField
								).First().Value.ToString().Trim();

						//if не равно неопределенному вывести
						if( existGlobalMatchKeySignature != "+" )
						{
								this.txtGlobalUserIDMatchNextLevel.Text = existGlobalMatchKeySignature;
						}
						else// скрыть поле
						{
								this.label14.Visible = false;
								this.txtGlobalUserIDMatchNextLevel.Visible = false;
								this.txtGlobalUserIDMatchNextLevel.Size = new Size(0,0);
						}
				}

		}

		catch (Exception e)
		{
				MessageBox.Show( StringDecryptor.ErrorNextLevelContactsMatch + e.Message );
		}

	}


	/// <summary>
	/// Refreshes the header and decides panel1's visibility. Below level 4, GetProgramCounter
	/// re-reads the key file, so pXmlDocKeyBody is replaced before GetGlobalUserID reads it.
	/// </summary>
	private void DisplayUserState()
	{
		txtCurrentLevel.Text = CurrentLevel;
		label11.Text = StringDecryptor.TxtCurrentLevel + CurrentLevel + StringDecryptor.TxtCurrentLevelClosing;
		lblQueryNumber.Text = GetProgramCounter();
		txt1SGlobalUserID.Text = GetGlobalUserID();

		// When ConfigFile.ReadEnabledFlag is true, the info item is disabled and panel1 is shown.
		// Otherwise the info item is enabled below level 4 and panel1 is hidden.
		if( ConfigFile.ReadEnabledFlag() )
		{
				MenuInfo.Enabled = false;
				panel1.Visible = true;
				// panel2 auto-sizes, so its Bottom depends on which rows DisplayNextLevelContacts
				// hid; 10 pixels of spacing are added.
				panel1.Location = new Point(0,panel2.Bottom + 10);
		}
		else
		{
			if( CurrentLevel == "4" )
			{
					MenuInfo.Enabled = false;
			}
			else
			{
					MenuInfo.Enabled = true;
			}
			panel1.Visible = false;
		}

		// At level 4 both contact panels are hidden, the form is set to 303 wide with a 90-pixel
		// header, and label11's text from above is replaced.
		if( CurrentLevel == "4" )
		{
				this.panel2.Visible = false;
				this.panel1.Visible = false;
				this.Width = 303;
				this.HeaderPanel.Height = 90;
				this.HeaderPanel.Width = 287;
				this.label11.Text = StringDecryptor.NoAddedTime;
		}
	}


  // Policy
  private String Get1SUserPolicyStatus()
  {
    /*
     * Проверка 4 уровня
     */
    bool belowLevel4 = Convert.ToBoolean(
          pXmlDocKeyBody.Root.Elements( StringDecryptor.Level4FlagSection ).Elements( StringDecryptor.Level4FlagNode ).Descendants()
            .Where( par => par.Name == StringDecryptor.Level4FlagField )
            .Select( par => par.Value ).First()
        )
        && !Convert.ToBoolean(
          pXmlDocKeyBody.Root.Elements( StringDecryptor.Level4StateSection ).Elements( StringDecryptor.Level4StateNode ).Descendants()
            .Where( par => par.Name == StringDecryptor.Level4StateField )
            .Select( par => par.Value ).First()
        );
    // belowLevel4 is true only when the level 4 flag reads as true and the state reads as false;
    // any other pair returns "4". Levels are tested from 4 downward, so with level 4 at flag=true,
    // state=false and level 3 at flag=false, the result is "3". Convert.ToBoolean throws on text
    // other than true/false, and First throws on a missing node.
    if( !belowLevel4 )
    {
      return "4";
    }

    /*
     * Проверка 3 уровня
     */
    bool belowLevel3 = Convert.ToBoolean(
          pXmlDocKeyBody.Root.Elements( StringDecryptor.Level3FlagSection ).Elements( StringDecryptor.Level3FlagNode ).Descendants()
            .Where( par => par.Name == StringDecryptor.Level3FlagField )
            .Select( par => par.Value ).First()
        )
        && !Convert.ToBoolean(
          pXmlDocKeyBody.Root.Elements( StringDecryptor.Level3StateSection ).Elements( StringDecryptor.Level3StateNode ).Descendants()
            .Where( par => par.Name == StringDecryptor.Level3StateField )
            .Select( par => par.Value ).First()
        );
    // Reached only when level 4 tested as below; the same test is applied to the level 3 pair.
    if( !belowLevel3 )
    {
      return "3";
    }

    /*
     * Проверка 2 уровня
     */
    bool belowLevel2 = Convert.ToBoolean(
          pXmlDocKeyBody.Root.Elements( StringDecryptor.Level2FlagSection ).Elements( StringDecryptor.Level2FlagNode ).Descendants()
            .Where( par => par.Name == StringDecryptor.Level2FlagField )
            .Select( par => par.Value ).First()
        )
        && !Convert.ToBoolean(
          pXmlDocKeyBody.Root.Elements( StringDecryptor.Level2StateSection ).Elements( StringDecryptor.Level2StateNode ).Descendants()
            .Where( par => par.Name == StringDecryptor.Level2StateField )
            .Select( par => par.Value ).First()
        );
    // Same test for the level 2 pair; passing it leaves only the fallback.
    if( !belowLevel2 )
    {
      return "2";
    }

    /*
     * Проверка 1 уровня
     */
    bool level1Checked = Convert.ToBoolean(
          pXmlDocKeyBody.Root.Elements( StringDecryptor.Level1FlagSection ).Elements( StringDecryptor.Level1FlagNode ).Descendants()
            .Where( par => par.Name == StringDecryptor.Level1FlagField )
            .Select( par => par.Value ).First()
        )
        && !Convert.ToBoolean(
          pXmlDocKeyBody.Root.Elements( StringDecryptor.Level1StateSection ).Elements( StringDecryptor.Level1StateNode ).Descendants()
            .Where( par => par.Name == StringDecryptor.Level1StateField )
            .Select( par => par.Value ).First()
        );
    // Falls back to "1" once levels 2 to 4 all test as below. The level 1 reads above can still
    // throw to the caller on a missing node or a non-boolean value.
    return "1";
  }


  /// <summary>
  /// Returns the remaining request count for CurrentLevel as total minus used. For example, total
  /// 10 with used 7 gives "3" in green, and used 10 gives "0" in red. At level 4 it clears the
  /// label and returns an empty string without touching the file.
  /// </summary>
  private string GetProgramCounter()
  {
    string remainingKeys = "";
    List<XElement> programCounterNumber;
    if (CurrentLevel=="4") // Является последним уровнем?
    { lblQueryNumber.Text = ""; return "";}
    try
    {
        // Reassigns both path fields from StringDecryptor.KeyDirectory and KeyFileName and
        // replaces pXmlDocKeyBody with the document now on disk. On any failure the message is
        // shown and an empty string returned, while fields assigned before the failure keep their
        // new values.
        KeyFolderPath = System.IO.Path.Combine( Environment.CurrentDirectory, StringDecryptor.KeyDirectory );
        KeyFilePath = System.IO.Path.Combine( KeyFolderPath, StringDecryptor.KeyFileName );
        pXmlDocKeyBody = XDocument.Parse( FileDecryptor.DecryptFile(KeyFilePath) );
      programCounterNumber = pXmlDocKeyBody.Root.Elements( StringDecryptor.WorkCounter ).Elements( StringDecryptor.WorkCounterPrefix + CurrentLevel ).Descendants().ToList();
      Int32 availableCount = System.Convert.ToInt32( programCounterNumber.Where( par => par.Name == StringDecryptor.WorkCounterTotal ).Select( par => par.Value ).First() );
      Int32 remainingCount = availableCount - System.Convert.ToInt32( programCounterNumber.Where( par => par.Name == StringDecryptor.WorkCounterUsed ).Select( par => par.Value ).First() );
      remainingKeys = remainingCount.ToString();
      // The colour follows the string form, so only an exact "0" turns red; a negative count shows
      // green.
      lblQueryNumber.ForeColor = remainingKeys == "0" ? System.Drawing.Color.Red : System.Drawing.Color.Green;
    }
    catch {
    MessageBox.Show( StringDecryptor.ProgCountErrorUpdate );
    }
    return remainingKeys;
  }

  /// <summary>
  /// XElement.Value joins the text of all descendants of the first matching child. First throws
  /// when the section is absent.
  /// </summary>
  private string GetGlobalUserID()
  {
    return pXmlDocKeyBody.Root.Elements( StringDecryptor.GlobalUserIDSection ).First().Value.ToString();
  }

  /// <summary>
  /// MainForm2 is shown modally with the header's user ID. Afterwards the key file is decrypted
  /// again from KeyFilePath so counts changed by that dialog appear.
  /// </summary>
  private void RequestKeyMenuItem_Click( object sender, EventArgs e )
  {
    MainForm2 keyForm = new MainForm2();
    keyForm.UserID = txt1SGlobalUserID.Text;
    keyForm.ShowDialog();
    pXmlDocKeyBody = XDocument.Parse( FileDecryptor.DecryptFile( KeyFilePath ) );
    lblQueryNumber.Text = GetProgramCounter();
  }

  /// <summary>
  /// Returns false when the level's key is not allowed or is blocked, and true otherwise.
  /// keyAllowed is true outright when the state field is false and limit minus used is non-zero (5
  /// - 2 = 3 passes; a negative result also counts as non-zero). Otherwise it comes from the
  /// allowed field.
  /// </summary>
  private bool ActivateNextLevelKeyRequestFun(int currentLevel)
  {
    bool breakAction = true;
    bool keyAllowed;

    bool keyState = System.Convert.ToBoolean(
        pXmlDocKeyBody.Root.Elements( StringDecryptor.KeyStateSection ).Elements( StringDecryptor.KeyStatePrefix + currentLevel.ToString() ).Descendants()
          .Where( par => par.Name == StringDecryptor.KeyStateField ).First().Value.ToString()
      );

    if( !keyState &&
        System.Convert.ToInt32(
          pXmlDocKeyBody.Root.Elements( StringDecryptor.KeyLimitSection ).Elements( StringDecryptor.KeyLimitPrefix + currentLevel.ToString() ).Descendants()
            .Where( par => par.Name == StringDecryptor.KeyLimitField ).First().Value
        )
        - System.Convert.ToInt32(
          pXmlDocKeyBody.Root.Elements( StringDecryptor.KeyUsedSection ).Elements( StringDecryptor.KeyUsedPrefix + currentLevel.ToString() ).Descendants()
            .Where( par => par.Name == StringDecryptor.KeyUsedField ).First().Value
        ) != 0 )
    {
      keyAllowed = true;
    }
    else
    {
      keyAllowed = System.Convert.ToBoolean(
          pXmlDocKeyBody.Root.Elements( StringDecryptor.KeyAllowedSection ).Elements( StringDecryptor.KeyAllowedPrefix + currentLevel.ToString() ).Descendants()
            .Where( par => par.Name == StringDecryptor.KeyAllowedField ).First().Value
        );
    }

    if( !keyAllowed )
    {
      // Only the not-allowed case shows a message. The blocked check below still runs afterwards
      // and adds no message of its own.
      MessageBox.Show( StringDecryptor.MsgKeyExpired3 );
      breakAction = false;
    }

    if( System.Convert.ToBoolean(
          pXmlDocKeyBody.Root.Elements( StringDecryptor.KeyBlockedSection ).Elements( StringDecryptor.KeyBlockedPrefix + currentLevel.ToString() ).Descendants()
            .Where( par => par.Name == StringDecryptor.KeyBlockedField ).First().Value
        ) )
    {
      breakAction = false;
    }
    return breakAction;
  }

  /// <summary>
  /// Revision tells MainForm3 which level to issue. After the modal dialog closes, the counter is
  /// re-read and the label repainted at once.
  /// </summary>
  private void IssueLevel2KeyMenuItem_Click( object sender, EventArgs e )
  {
    MainForm3 keyForm = new MainForm3();
    keyForm.Revision = 2;
    keyForm.UserID = txt1SGlobalUserID.Text;
    keyForm.ShowDialog();
    lblQueryNumber.Text = GetProgramCounter();
    lblQueryNumber.Refresh();
  }

  /// <summary>
  /// Same flow as the level 2 item, with Revision 3.
  /// </summary>
  private void IssueLevel3KeyMenuItem_Click( object sender, EventArgs e )
  {
    MainForm3 keyForm = new MainForm3();
    keyForm.Revision = 3;
    keyForm.UserID = txt1SGlobalUserID.Text;
    keyForm.ShowDialog();
    lblQueryNumber.Text = GetProgramCounter();
    lblQueryNumber.Refresh();
  }

  /// <summary>
  /// Same flow with Revision 4, although DisplayMenuState enables this item only at level 4.
  /// </summary>
  private void IssueLevel4KeyMenuItem_Click( object sender, EventArgs e )
  {
    MainForm3 keyForm = new MainForm3();
    keyForm.Revision = 4;
    keyForm.UserID = txt1SGlobalUserID.Text;
    keyForm.ShowDialog();
    lblQueryNumber.Text = GetProgramCounter();
    lblQueryNumber.Refresh();
  }

  /// <summary>
  /// Activates a key file chosen by the user. The level is taken from the document before the file
  /// dialog opens, and cancelling the dialog changes nothing.
  /// </summary>
  private void OpenLicense_Click( object sender, EventArgs e )
  {
    int currentLevel = System.Convert.ToInt32( Get1SUserPolicyStatus() );
    if( LoadKeyDialog.ShowDialog() != DialogResult.OK )
    {
      return;
    }

    string fileName = LoadKeyDialog.FileName;
    string contractorKey;
    string programCode;
    int keyLevel;
    try
    {
      string keyContent = FileDecryptor.DecryptFile( fileName );
      // The decrypted text is read by position: characters 0 to 19 are the contractor key,
      // character 20 is the key level, and everything from index 21 is the program code. Text too
      // short for these positions, or a non-digit at index 20, throws and is reported as a wrong
      // file.
      contractorKey = keyContent.Remove( 20 );
      programCode = keyContent.Remove( 0, 21 );
      keyLevel = System.Convert.ToInt32( keyContent.Remove( 21 ).Remove( 0, 20 ) );
    }
    catch
    {
      MessageBox.Show( "Выбран неверный файл " + fileName );
      return;
    }

    // Only skipping levels is refused. From level 2, a level-3 key passes and a level-4 key (4 - 2
    // = 2) is refused; keys at or below the current level pass this check.
    if( keyLevel - currentLevel > 1 )
    {
      MessageBox.Show( "Невозможно активировать ключ уровеня " + keyLevel.ToString() + " пока не активирован уровень " + ( currentLevel + 1 ).ToString() );
      return;
    }

    //Поиск в NextLevelContacts ContractorKEY ==> requiredLecGlobalContractorKey
    String requiredLecGlobalContractorKey = pXmlDocKeyBody.Root.Elements( "NextLevelContacts" )
      .Elements( "ContractorKEY" + ( System.Convert.ToInt32(CurrentLevel)+1 ) ).Descendants()
      .Where( par => par.Name == "ID" ).First().Value.ToString().Trim();

    // The key must match the ID stored for CurrentLevel+1 under NextLevelContacts and also the
    // document's program ID. The document values are trimmed; the parts cut from the file are
    // compared as they are.
    String programID = pXmlDocKeyBody.Root.Elements( "programmID" ).First().Value.ToString().Trim();

    if( requiredLecGlobalContractorKey == contractorKey && programID == programCode )
    {
      // Применение политики - установка флага глоб разблокировки
      try
      {
        // Both paths are set to these literal names before the writes below.
        this.KeyFolderPath = System.IO.Path.Combine( Environment.CurrentDirectory, "MyKeys" );
        this.KeyFilePath = System.IO.Path.Combine( this.KeyFolderPath, "KEY1" );

        // Clears Locked for the key's level and saves, then sets GlobalUnLock on the level below
        // and saves again. The first save persists even if the second lookup throws. For keyLevel
        // 3 this is policyKEY3 Locked=false, then policyKEY2 GlobalUnLock=true.
        pXmlDocKeyBody.Root.Elements( "policy" ).Elements( "policyKEY" + keyLevel.ToString() ).Descendants().Where( par => par.Name == "Locked" ).First().Value = "false";
        FileDecryptor.EncryptFile( pXmlDocKeyBody.ToString(), KeyFilePath );
        pXmlDocKeyBody.Root.Elements( "policy" ).Elements( "policyKEY" + ( keyLevel-1 ).ToString() ).Descendants().Where( par => par.Name == "GlobalUnLock" ).First().Value = "true";
        FileDecryptor.EncryptFile( pXmlDocKeyBody.ToString(), KeyFilePath );
        // ConfigFile.SaveSetting runs before ReadEnabledFlag, so the branch below sees whatever
        // that save stored.
        ConfigFile.SaveSetting( "false" );

        if( ConfigFile.ReadEnabledFlag() )
        {
          this.panel1.Visible = true;
          this.panel1.Location = new Point(0,panel2.Bottom + 10);
        }
        else{ this.panel1.Visible = false; }

        // The level is recomputed from the updated in-memory document, and the three display calls
        // repeat the load-time order.
        CurrentLevel = Get1SUserPolicyStatus();

        this.DisplayMenuState();
        this.DisplayNextLevelContacts();
        this.DisplayUserState();

        MessageBox.Show( "Поздравляем! Ключ следующего уровня успешно активирован" );
      }
      catch (Exception ex )
      {
        MessageBox.Show( @"ERROR! Применение политики при активации ключа " + ex.Message );
      }
    }
    else
    {
      MessageBox.Show( "Данный ключ не подлежит активации. Вы не являетесь контрагентом участника, создавшего данный ключ, либо при его создании введен некорретный ID." );
    }
  }

  /// <summary>
  /// The item is disabled before the modal InfoForm opens with the live document and level.
  /// Afterwards only contacts and header are refreshed, and DisplayUserState decides whether the
  /// item is enabled again.
  /// </summary>
  private void MenuInfo_Click( object sender, EventArgs e )
  {
    MenuInfo.Enabled = false;
    InfoForm infoForm = new InfoForm();
    infoForm.Owner = this;
    infoForm.Version = System.Convert.ToInt32( Get1SUserPolicyStatus() );
    infoForm.Document = pXmlDocKeyBody;
    infoForm.ShowDialog();
    this.DisplayNextLevelContacts();
    this.DisplayUserState();
  }

  /// <summary>
  /// AboutBox is shown modeless, unlike the license and product dialogs, so several can be open at
  /// once.
  /// </summary>
  private void MenuAbout_Click( object sender, EventArgs e ){ new AboutBox().Show(); }
  private void ExitMenuItem_Click( object sender, EventArgs e ){ Application.Exit(); }
	private void LicenseMenuItem_Click( object sender, EventArgs e ){ new LicenseForm().ShowDialog(); }
	private void ProductInfoMenuItem_Click( object sender, EventArgs e ){ new ProductInfoForm().ShowDialog(); }

	/// <summary>
	/// Disposes the designer container when one exists, then lets the base class dispose the form
	/// and its controls.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing && components != null )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	/// <summary>
	/// Builds every control, connects each menu item's Click to its handler and Load to
	/// MainForm_Load, and takes names, texts and font families from StringDecryptor members. Layout
	/// is suspended on each container during setup and resumed at the end. The absolute coordinates
	/// set here are the ones DisplayNextLevelContacts and DisplayUserState later change.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
		this.label1 = new Label();
		this.txtCurrentLevel = new TextBox();
		this.label11 = new Label();
		this.label9 = new Label();
		this.txt1SGlobalUserID = new TextBox();
		this.menuStrip = new MenuStrip();
		this.MenuFile = new ToolStripMenuItem();
		this.RequestKeyMenuItem = new ToolStripMenuItem();
		this.IssueLevel2KeyMenuItem = new ToolStripMenuItem();
		this.IssueLevel3KeyMenuItem = new ToolStripMenuItem();
		this.IssueLevel4KeyMenuItem = new ToolStripMenuItem();
		this.SepraratorInfo = new ToolStripSeparator();
		this.OpenLicense = new ToolStripMenuItem();
		this.MenuInfo = new ToolStripMenuItem();
		this.SepraratorMenuExit = new ToolStripSeparator();
		this.ExitMenuItem = new ToolStripMenuItem();
		this.MenuHelp = new ToolStripMenuItem();
		this.ProductInfoMenuItem = new ToolStripMenuItem();
		this.MenuAbout = new ToolStripMenuItem();
		this.LicenseMenuItem = new ToolStripMenuItem();
		this.panel2 = new Panel();
		this.txtGlobalUserIDToNextLevel = new TextBox();
		this.txtContractorNameNextLevel = new TextBox();
		this.txtContractoreCoordNextLevel = new TextBox();
		this.txtContractorIDNextLevel = new TextBox();
		this.lblContractorID = new Label();
		this.label13 = new Label();
		this.lblContractorName = new Label();
		this.label10 = new Label();
		this.label34 = new Label();
		this.LoadKeyDialog = new OpenFileDialog();
		this.HeaderPanel = new Panel();
		this.lblQueryNumber = new Label();
		this.panel1 = new Panel();
		this.lbNoKeyActive = new Label();
		this.lbCanUseGlobalKey = new Label();
		this.txtGlobalUserIDMatchNextLevel = new TextBox();
		this.txtContractorNameMatchNextLevel = new TextBox();
		this.txtContractoreCoordMatchNextLevel = new TextBox();
		this.txtContractorIDMatchNextLevel = new TextBox();
		this.lblContractorIDMatch = new Label();
		this.label14 = new Label();
		this.lblContractorNameMatch = new Label();
		this.lblConstractorCoordMatch = new Label();
		this.label2 = new Label();
		this.menuStrip.SuspendLayout();
		this.panel2.SuspendLayout();
		this.HeaderPanel.SuspendLayout();
		this.panel1.SuspendLayout();
		this.SuspendLayout();
		//
		// label1
		//
		this.label1.AutoSize = true;
		this.label1.Font = new Font(StringDecryptor.Label1Font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		this.label1.Location = new Point(4, 30);
		this.label1.Name = StringDecryptor.Label1Name;
		this.label1.Size = new Size(108, 15);
		this.label1.TabIndex = 0;
		this.label1.Text = StringDecryptor.Label1Text;
		//
		// txtCurrentLevel
		//
		this.txtCurrentLevel.BorderStyle = BorderStyle.None;
		this.txtCurrentLevel.Font = new Font(StringDecryptor.CurrentLevelFont, 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
		this.txtCurrentLevel.ForeColor = Color.Black;
		this.txtCurrentLevel.Location = new Point(221, 31);
		this.txtCurrentLevel.Margin = new Padding(0);
		this.txtCurrentLevel.Name = StringDecryptor.CurrentLevelName;
		this.txtCurrentLevel.ReadOnly = true;
		this.txtCurrentLevel.Size = new Size(10, 14);
		this.txtCurrentLevel.TabIndex = 1;
		this.txtCurrentLevel.TabStop = false;
		this.txtCurrentLevel.TextAlign = HorizontalAlignment.Right;
		//
		// label11
		//
		this.label11.AutoSize = true;
		this.label11.Font = new Font(StringDecryptor.Label11Font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		this.label11.Location = new Point(4, 57);
		this.label11.Name = StringDecryptor.Label11Name;
		this.label11.Size = new Size(110, 15);
		this.label11.TabIndex = 2;
		this.label11.Text = StringDecryptor.Label11Text;
		//
		// label9
		//
		this.label9.AutoSize = true;
		this.label9.Font = new Font(StringDecryptor.Label9Font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		this.label9.Location = new Point(4, 4);
		this.label9.Name = StringDecryptor.Label9Name;
		this.label9.Size = new Size(92, 15);
		this.label9.TabIndex = 4;
		this.label9.Text = StringDecryptor.Label9Text;
		//
		// txt1SGlobalUserID
		//
		this.txt1SGlobalUserID.BorderStyle = BorderStyle.None;
		this.txt1SGlobalUserID.Font = new Font(StringDecryptor.GlobalUserIDFont, 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
		this.txt1SGlobalUserID.Location = new Point(129, 5);
		this.txt1SGlobalUserID.Name = StringDecryptor.GlobalUserIDName;
		this.txt1SGlobalUserID.ReadOnly = true;
		this.txt1SGlobalUserID.Size = new Size(146, 14);
		this.txt1SGlobalUserID.TabIndex = 5;
		this.txt1SGlobalUserID.TabStop = false;
		//
		// menuStrip
		//
		this.menuStrip.Items.AddRange(new ToolStripItem[] {
			this.MenuFile,
			this.MenuHelp});
		this.menuStrip.Location = new Point(0, 0);
		this.menuStrip.Name = StringDecryptor.MenuStripName;
		this.menuStrip.Size = new Size(287, 24);
		this.menuStrip.TabIndex = 6;
		this.menuStrip.Text = StringDecryptor.MenuStripText;
		//
		// MenuFile
		//
		this.MenuFile.DropDownItems.AddRange(new ToolStripItem[] {
			this.RequestKeyMenuItem,
			this.IssueLevel2KeyMenuItem,
			this.IssueLevel3KeyMenuItem,
			this.IssueLevel4KeyMenuItem,
			this.SepraratorInfo,
			this.OpenLicense,
			this.MenuInfo,
			this.SepraratorMenuExit,
			this.ExitMenuItem});
		this.MenuFile.Name = StringDecryptor.MenuFileName;
		this.MenuFile.Size = new Size(48, 20);
		this.MenuFile.Text = StringDecryptor.MenuFileText;
		//
		// RequestKeyMenuItem
		//
		this.RequestKeyMenuItem.Name = StringDecryptor.RequestKeyMenuItemName;
		this.RequestKeyMenuItem.Size = new Size(180, 22);
		this.RequestKeyMenuItem.Text = StringDecryptor.RequestKeyMenuItemText;
		this.RequestKeyMenuItem.Click += new EventHandler(this.RequestKeyMenuItem_Click);
		//
		// IssueLevel2KeyMenuItem
		//
		this.IssueLevel2KeyMenuItem.Name = StringDecryptor.IssueLevel2KeyMenuItemName;
		this.IssueLevel2KeyMenuItem.Size = new Size(180, 22);
		this.IssueLevel2KeyMenuItem.Text = StringDecryptor.IssueLevel2KeyMenuItemText;
		this.IssueLevel2KeyMenuItem.Click += new EventHandler(this.IssueLevel2KeyMenuItem_Click);
		//
		// IssueLevel3KeyMenuItem
		//
		this.IssueLevel3KeyMenuItem.Name = StringDecryptor.IssueLevel3KeyMenuItemName;
		this.IssueLevel3KeyMenuItem.Size = new Size(180, 22);
		this.IssueLevel3KeyMenuItem.Text = StringDecryptor.IssueLevel3KeyMenuItemText;
		this.IssueLevel3KeyMenuItem.Click += new EventHandler(this.IssueLevel3KeyMenuItem_Click);
		//
		// IssueLevel4KeyMenuItem
		//
		this.IssueLevel4KeyMenuItem.Name = StringDecryptor.IssueLevel4KeyMenuItemName;
		this.IssueLevel4KeyMenuItem.Size = new Size(180, 22);
		this.IssueLevel4KeyMenuItem.Text = StringDecryptor.IssueLevel4KeyMenuItemText;
		this.IssueLevel4KeyMenuItem.Click += new EventHandler(this.IssueLevel4KeyMenuItem_Click);
		//
		// SepraratorInfo
		//
		this.SepraratorInfo.Name = StringDecryptor.SepraratorInfoName;
		this.SepraratorInfo.Size = new Size(177, 6);
		//
		// OpenLicense
		//
		this.OpenLicense.Name = StringDecryptor.OpenLicenseName;
		this.OpenLicense.Size = new Size(180, 22);
		this.OpenLicense.Text = StringDecryptor.OpenLicenseText;
		this.OpenLicense.Click += new EventHandler(this.OpenLicense_Click);
		//
		// MenuInfo
		//
		this.MenuInfo.Name = StringDecryptor.MenuInfoName;
		this.MenuInfo.Size = new Size(180, 22);
		this.MenuInfo.Text = StringDecryptor.MenuInfoText;
		this.MenuInfo.Click += new EventHandler(this.MenuInfo_Click);
		//
		// SepraratorMenuExit
		//
		this.SepraratorMenuExit.Name = StringDecryptor.SepraratorMenuExitName;
		this.SepraratorMenuExit.Size = new Size(177, 6);
		//
		// ExitMenuItem
		//
		this.ExitMenuItem.Name = StringDecryptor.ExitMenuItemName;
		this.ExitMenuItem.Size = new Size(180, 22);
		this.ExitMenuItem.Text = StringDecryptor.ExitMenuItemText;
		this.ExitMenuItem.Click += new EventHandler(this.ExitMenuItem_Click);
		//
		// MenuHelp
		//
		this.MenuHelp.DropDownItems.AddRange(new ToolStripItem[] {
			this.ProductInfoMenuItem,
			this.MenuAbout,
			this.LicenseMenuItem});
		this.MenuHelp.Name = StringDecryptor.MenuHelpName;
		this.MenuHelp.Size = new Size(65, 20);
		this.MenuHelp.Text = StringDecryptor.MenuHelpText;
		//
		// ProductInfoMenuItem
		//
		this.ProductInfoMenuItem.Name = StringDecryptor.ProductInfoMenuItemName;
		this.ProductInfoMenuItem.Size = new Size(153, 22);
		this.ProductInfoMenuItem.Text = StringDecryptor.ProductInfoMenuItemText;
		this.ProductInfoMenuItem.Click += new EventHandler(this.ProductInfoMenuItem_Click);
		//
		// MenuAbout
		//
		this.MenuAbout.Name = StringDecryptor.MenuAboutName;
		this.MenuAbout.Size = new Size(153, 22);
		this.MenuAbout.Text = StringDecryptor.MenuAboutText;
		this.MenuAbout.Click += new EventHandler(this.MenuAbout_Click);
		//
		// LicenseMenuItem
		//
		this.LicenseMenuItem.Name = StringDecryptor.LicenseMenuItemName;
		this.LicenseMenuItem.Size = new Size(153, 22);
		this.LicenseMenuItem.Text = StringDecryptor.LicenseMenuItemText;
		this.LicenseMenuItem.Click += new EventHandler(this.LicenseMenuItem_Click);
		//
		// panel2
		//
		this.panel2.AutoSize = true;
		this.panel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.panel2.Controls.Add(this.txtGlobalUserIDToNextLevel);
		this.panel2.Controls.Add(this.txtContractorNameNextLevel);
		this.panel2.Controls.Add(this.txtContractoreCoordNextLevel);
		this.panel2.Controls.Add(this.txtContractorIDNextLevel);
		this.panel2.Controls.Add(this.lblContractorID);
		this.panel2.Controls.Add(this.label13);
		this.panel2.Controls.Add(this.lblContractorName);
		this.panel2.Controls.Add(this.label10);
		this.panel2.Controls.Add(this.label34);
		this.panel2.Location = new Point(0, 115);
		this.panel2.Name = StringDecryptor.Panel2Name;
		this.panel2.Size = new Size(290, 120);
		this.panel2.TabIndex = 7;
		//
		// txtGlobalUserIDToNextLevel
		//
		this.txtGlobalUserIDToNextLevel.BorderStyle = BorderStyle.None;
		this.txtGlobalUserIDToNextLevel.Font = new Font(StringDecryptor.GlobalUserIDToNextLevelFont, 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
		this.txtGlobalUserIDToNextLevel.Location = new Point(61, 103);
		this.txtGlobalUserIDToNextLevel.Name = StringDecryptor.GlobalUserIDToNextLevelName;
		this.txtGlobalUserIDToNextLevel.ReadOnly = true;
		this.txtGlobalUserIDToNextLevel.Size = new Size(226, 14);
		this.txtGlobalUserIDToNextLevel.TabIndex = 15;
		this.txtGlobalUserIDToNextLevel.TabStop = false;
		//
		// txtContractorNameNextLevel
		//
		this.txtContractorNameNextLevel.BorderStyle = BorderStyle.None;
		this.txtContractorNameNextLevel.Font = new Font(StringDecryptor.ContractorNameNextLevelFont, 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
		this.txtContractorNameNextLevel.Location = new Point(61, 55);
		this.txtContractorNameNextLevel.MinimumSize = new Size(0, 16);
		this.txtContractorNameNextLevel.Name = StringDecryptor.ContractorNameNextLevelName;
		this.txtContractorNameNextLevel.ReadOnly = true;
		this.txtContractorNameNextLevel.Size = new Size(226, 14);
		this.txtContractorNameNextLevel.TabIndex = 14;
		this.txtContractorNameNextLevel.TabStop = false;
		//
		// txtContractoreCoordNextLevel
		//
		this.txtContractoreCoordNextLevel.BorderStyle = BorderStyle.None;
		this.txtContractoreCoordNextLevel.Font = new Font(StringDecryptor.ContractorCoordNextLevelFont, 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
		this.txtContractoreCoordNextLevel.Location = new Point(61, 79);
		this.txtContractoreCoordNextLevel.MaxLength = 31;
		this.txtContractoreCoordNextLevel.MinimumSize = new Size(0, 16);
		this.txtContractoreCoordNextLevel.Name = StringDecryptor.ContractorCoordNextLevelName;
		this.txtContractoreCoordNextLevel.ReadOnly = true;
		this.txtContractoreCoordNextLevel.Size = new Size(226, 14);
		this.txtContractoreCoordNextLevel.TabIndex = 13;
		this.txtContractoreCoordNextLevel.TabStop = false;
		//
		// txtContractorIDNextLevel
		//
		this.txtContractorIDNextLevel.BorderStyle = BorderStyle.None;
		this.txtContractorIDNextLevel.Font = new Font(StringDecryptor.ContractorIDNextLevelFont, 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
		this.txtContractorIDNextLevel.Location = new Point(61, 30);
		this.txtContractorIDNextLevel.Margin = new Padding(3, 0, 0, 1);
		this.txtContractorIDNextLevel.MaxLength = 31;
		this.txtContractorIDNextLevel.MinimumSize = new Size(0, 16);
		this.txtContractorIDNextLevel.Name = StringDecryptor.ContractorIDNextLevelName;
		this.txtContractorIDNextLevel.ReadOnly = true;
		this.txtContractorIDNextLevel.Size = new Size(226, 14);
		this.txtContractorIDNextLevel.TabIndex = 12;
		this.txtContractorIDNextLevel.TabStop = false;
		//
		// lblContractorID
		//
		this.lblContractorID.AutoSize = true;
		this.lblContractorID.Font = new Font(StringDecryptor.LblContractorIDFont, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		this.lblContractorID.Location = new Point(4, 30);
		this.lblContractorID.Name = StringDecryptor.LblContractorIDName;
		this.lblContractorID.Size = new Size(42, 15);
		this.lblContractorID.TabIndex = 8;
		this.lblContractorID.Text = StringDecryptor.LblContractorIDText;
		//
		// label13
		//
		this.label13.AutoSize = true;
		this.label13.Font = new Font(StringDecryptor.Label13Font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		this.label13.Location = new Point(4, 103);
		this.label13.Name = StringDecryptor.Label13Name;
		this.label13.Size = new Size(38, 15);
		this.label13.TabIndex = 11;
		this.label13.Text = StringDecryptor.Label13Text;
		//
		// lblContractorName
		//
		this.lblContractorName.AutoSize = true;
		this.lblContractorName.Font = new Font(StringDecryptor.LblContractorNameFont, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		this.lblContractorName.Location = new Point(4, 55);
		this.lblContractorName.Name = StringDecryptor.LblContractorNameName;
		this.lblContractorName.Size = new Size(43, 15);
		this.lblContractorName.TabIndex = 9;
		this.lblContractorName.Text = StringDecryptor.LblContractorNameText;
		//
		// label10
		//
		this.label10.AutoSize = true;
		this.label10.Font = new Font(StringDecryptor.Label10Font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		this.label10.Location = new Point(4, 79);
		this.label10.Name = StringDecryptor.Label10Name;
		this.label10.Size = new Size(49, 15);
		this.label10.TabIndex = 10;
		this.label10.Text = StringDecryptor.Label10Text;
		//
		// label34
		//
		this.label34.AutoSize = true;
		this.label34.Font = new Font(StringDecryptor.Label34Font, 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
		this.label34.Location = new Point(4, 4);
		this.label34.Name = StringDecryptor.Label34Name;
		this.label34.Size = new Size(195, 15);
		this.label34.TabIndex = 0;
		this.label34.Text = StringDecryptor.Label34Text;
		//
		// HeaderPanel
		//
		this.HeaderPanel.Controls.Add(this.lblQueryNumber);
		this.HeaderPanel.Controls.Add(this.txt1SGlobalUserID);
		this.HeaderPanel.Controls.Add(this.txtCurrentLevel);
		this.HeaderPanel.Controls.Add(this.label1);
		this.HeaderPanel.Controls.Add(this.label11);
		this.HeaderPanel.Controls.Add(this.label9);
		this.HeaderPanel.Location = new Point(0, 24);
		this.HeaderPanel.MinimumSize = new Size(287, 72);
		this.HeaderPanel.Name = StringDecryptor.HeaderPanelName;
		this.HeaderPanel.Size = new Size(287, 72);
		this.HeaderPanel.TabIndex = 8;
		//
		// lblQueryNumber
		//
		this.lblQueryNumber.AutoSize = true;
		this.lblQueryNumber.Font = new Font(StringDecryptor.QueryNumberFont, 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
		this.lblQueryNumber.Location = new Point(222, 57);
		this.lblQueryNumber.Margin = new Padding(0);
		this.lblQueryNumber.Name = StringDecryptor.QueryNumberName;
		this.lblQueryNumber.Size = new Size(0, 15);
		this.lblQueryNumber.TabIndex = 6;
		//
		// panel1
		//
		this.panel1.AutoSize = true;
		this.panel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.panel1.Controls.Add(this.lbNoKeyActive);
		this.panel1.Controls.Add(this.lbCanUseGlobalKey);
		this.panel1.Controls.Add(this.txtGlobalUserIDMatchNextLevel);
		this.panel1.Controls.Add(this.txtContractorNameMatchNextLevel);
		this.panel1.Controls.Add(this.txtContractoreCoordMatchNextLevel);
		this.panel1.Controls.Add(this.txtContractorIDMatchNextLevel);
		this.panel1.Controls.Add(this.lblContractorIDMatch);
		this.panel1.Controls.Add(this.label14);
		this.panel1.Controls.Add(this.lblContractorNameMatch);
		this.panel1.Controls.Add(this.lblConstractorCoordMatch);
		this.panel1.Controls.Add(this.label2);
		this.panel1.Location = new Point(0, 255);
		this.panel1.Name = StringDecryptor.Panel1Name;
		this.panel1.Padding = new Padding(0, 0, 0, 12);
		this.panel1.Size = new Size(290, 160);
		this.panel1.TabIndex = 9;
		//
		// lbNoKeyActive
		//
		this.lbNoKeyActive.AutoSize = true;
		this.lbNoKeyActive.ForeColor = Color.Red;
		this.lbNoKeyActive.Location = new Point(4, 17);
		this.lbNoKeyActive.Name = StringDecryptor.NoKeyActiveName;
		this.lbNoKeyActive.Size = new Size(241, 13);
		this.lbNoKeyActive.TabIndex = 25;
		this.lbNoKeyActive.Text = StringDecryptor.NoKeyActiveText;
		//
		// lbCanUseGlobalKey
		//
		this.lbCanUseGlobalKey.AutoSize = true;
		this.lbCanUseGlobalKey.ForeColor = Color.Red;
		this.lbCanUseGlobalKey.Location = new Point(4, 0);
		this.lbCanUseGlobalKey.Name = StringDecryptor.CanUseGlobalKeyName;
		this.lbCanUseGlobalKey.Size = new Size(227, 13);
		this.lbCanUseGlobalKey.TabIndex = 24;
		this.lbCanUseGlobalKey.Text = StringDecryptor.CanUseGlobalKeyText;
		//
		// txtGlobalUserIDMatchNextLevel
		//
		this.txtGlobalUserIDMatchNextLevel.BorderStyle = BorderStyle.None;
		this.txtGlobalUserIDMatchNextLevel.Font = new Font(StringDecryptor.GlobalUserIDMatchFont, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		this.txtGlobalUserIDMatchNextLevel.Location = new Point(61, 131);
		this.txtGlobalUserIDMatchNextLevel.Name = StringDecryptor.GlobalUserIDMatchName;
		this.txtGlobalUserIDMatchNextLevel.ReadOnly = true;
		this.txtGlobalUserIDMatchNextLevel.Size = new Size(226, 14);
		this.txtGlobalUserIDMatchNextLevel.TabIndex = 23;
		this.txtGlobalUserIDMatchNextLevel.TabStop = false;
		//
		// txtContractorNameMatchNextLevel
		//
		this.txtContractorNameMatchNextLevel.BorderStyle = BorderStyle.None;
		this.txtContractorNameMatchNextLevel.Font = new Font(StringDecryptor.ContractorNameMatchFont, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		this.txtContractorNameMatchNextLevel.Location = new Point(61, 83);
		this.txtContractorNameMatchNextLevel.MinimumSize = new Size(0, 16);
		this.txtContractorNameMatchNextLevel.Name = StringDecryptor.ContractorNameMatchName;
		this.txtContractorNameMatchNextLevel.ReadOnly = true;
		this.txtContractorNameMatchNextLevel.Size = new Size(226, 14);
		this.txtContractorNameMatchNextLevel.TabIndex = 22;
		this.txtContractorNameMatchNextLevel.TabStop = false;
		//
		// txtContractoreCoordMatchNextLevel
		//
		this.txtContractoreCoordMatchNextLevel.BorderStyle = BorderStyle.None;
		this.txtContractoreCoordMatchNextLevel.Font = new Font(StringDecryptor.ContractorCoordMatchFont, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		this.txtContractoreCoordMatchNextLevel.Location = new Point(61, 107);
		this.txtContractoreCoordMatchNextLevel.MaxLength = 31;
		this.txtContractoreCoordMatchNextLevel.MinimumSize = new Size(0, 16);
		this.txtContractoreCoordMatchNextLevel.Name = StringDecryptor.ContractorCoordMatchName;
		this.txtContractoreCoordMatchNextLevel.ReadOnly = true;
		this.txtContractoreCoordMatchNextLevel.Size = new Size(226, 14);
		this.txtContractoreCoordMatchNextLevel.TabIndex = 21;
		this.txtContractoreCoordMatchNextLevel.TabStop = false;
		//
		// txtContractorIDMatchNextLevel
		//
		this.txtContractorIDMatchNextLevel.BorderStyle = BorderStyle.None;
		this.txtContractorIDMatchNextLevel.Font = new Font(StringDecryptor.ContractorIDMatchFont, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		this.txtContractorIDMatchNextLevel.Location = new Point(61, 58);
		this.txtContractorIDMatchNextLevel.MaxLength = 31;
		this.txtContractorIDMatchNextLevel.MinimumSize = new Size(0, 16);
		this.txtContractorIDMatchNextLevel.Name = StringDecryptor.ContractorIDMatchName;
		this.txtContractorIDMatchNextLevel.ReadOnly = true;
		this.txtContractorIDMatchNextLevel.Size = new Size(226, 14);
		this.txtContractorIDMatchNextLevel.TabIndex = 20;
		this.txtContractorIDMatchNextLevel.TabStop = false;
		//
		// lblContractorIDMatch
		//
		this.lblContractorIDMatch.AutoSize = true;
		this.lblContractorIDMatch.Font = new Font(StringDecryptor.LblContractorIDMatchFont, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		this.lblContractorIDMatch.Location = new Point(4, 58);
		this.lblContractorIDMatch.Name = StringDecryptor.LblContractorIDMatchName;
		this.lblContractorIDMatch.Size = new Size(42, 15);
		this.lblContractorIDMatch.TabIndex = 16;
		this.lblContractorIDMatch.Text = StringDecryptor.LblContractorIDMatchText;
		//
		// label14
		//
		this.label14.AutoSize = true;
		this.label14.Font = new Font(StringDecryptor.Label14Font, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		this.label14.Location = new Point(4, 131);
		this.label14.Name = StringDecryptor.Label14Name;
		this.label14.Size = new Size(38, 15);
		this.label14.TabIndex = 19;
		this.label14.Text = StringDecryptor.Label14Text;
		//
		// lblContractorNameMatch
		//
		this.lblContractorNameMatch.AutoSize = true;
		this.lblContractorNameMatch.Font = new Font(StringDecryptor.LblContractorNameMatchFont, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		this.lblContractorNameMatch.Location = new Point(4, 83);
		this.lblContractorNameMatch.Name = StringDecryptor.LblContractorNameMatchName;
		this.lblContractorNameMatch.Size = new Size(43, 15);
		this.lblContractorNameMatch.TabIndex = 17;
		this.lblContractorNameMatch.Text = StringDecryptor.LblContractorNameMatchText;
		//
		// lblConstractorCoordMatch
		//
		this.lblConstractorCoordMatch.AutoSize = true;
		this.lblConstractorCoordMatch.Font = new Font(StringDecryptor.LblContractorCoordMatchFont, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		this.lblConstractorCoordMatch.Location = new Point(4, 107);
		this.lblConstractorCoordMatch.Name = StringDecryptor.LblContractorCoordMatchName;
		this.lblConstractorCoordMatch.Size = new Size(49, 15);
		this.lblConstractorCoordMatch.TabIndex = 18;
		this.lblConstractorCoordMatch.Text = StringDecryptor.LblContractorCoordMatchText;
		//
		// label2
		//
		this.label2.AutoSize = true;
		this.label2.Font = new Font(StringDecryptor.Label2Font, 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
		this.label2.Location = new Point(4, 35);
		this.label2.Name = StringDecryptor.Label2Name;
		this.label2.Size = new Size(208, 15);
		this.label2.TabIndex = 1;
		this.label2.Text = StringDecryptor.Label2Text;
		//
		// MainForm
		//
		this.AutoSize = true;
		this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.ClientSize = new Size(287, 420);
		this.Controls.Add(this.panel1);
		this.Controls.Add(this.HeaderPanel);
		this.Controls.Add(this.menuStrip);
		this.Controls.Add(this.panel2);
		this.Icon = ((Icon)(resources.GetObject(StringDecryptor.IconResourceKey)));
		this.MainMenuStrip = this.menuStrip;
		this.MaximizeBox = false;
		this.Name = StringDecryptor.MainFormName;
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = StringDecryptor.MainFormText;
		this.Load += new EventHandler(this.MainForm_Load);
		this.menuStrip.ResumeLayout(false);
		this.menuStrip.PerformLayout();
		this.panel2.ResumeLayout(false);
		this.panel2.PerformLayout();
		this.HeaderPanel.ResumeLayout(false);
		this.HeaderPanel.PerformLayout();
		this.panel1.ResumeLayout(false);
		this.panel1.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
