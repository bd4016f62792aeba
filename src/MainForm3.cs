/*
 * A key-entry dialog for one revision, which must be set through Revision before the form loads.
 * On save it decrypts and parses an XML data file, then reads the revision's used, limit and
 * unlimited entries. It refuses when the allowance is spent, unless the flag is set or the
 * revision is 4. A key that passes InputValidator must contain the first four characters of UserID
 * at a revision-specific position. The key is then written to its own encrypted file, the
 * revision's counter entry is incremented, and the data file is re-encrypted in place.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

public class MainForm3 : Form
{
  private TextBox keyTextBox;
  private Panel keyPanel;
  private Button saveButton;
  private Label promptLabel;
  private Button cancelButton;
  private int revision;
  private string userID;
  private IContainer components = null;

  public int Revision
  {
    get
    {
      return this.revision;
    }
    set
    {
      this.revision = value;
    }
  }

  public string UserID
  {
    get
    {
      return this.userID;
    }
    set
    {
      this.userID = value;
    }
  }

  public MainForm3()
  {
    this.InitializeComponent();
  }

  private void MainForm3_Load(object sender, EventArgs e)
  {
    // Revision is appended to the title and the button caption; for revision 3 both gain " 3".
    this.Text = this.Text + " " + this.Revision.ToString();
    this.saveButton.Text = this.saveButton.Text + " " + this.Revision.ToString();
  }

  private void SaveButton_Click(object sender, EventArgs e)
  {
    try
    {
      if (string.IsNullOrEmpty(this.keyTextBox.Text))
      {
        MessageBox.Show(StringDecryptor.EmptyKeyMessage);
        this.keyTextBox.Focus();
      }
      else
      {
        // The path is resolved against Environment.CurrentDirectory, not the executable's folder.
        string dataPath = Path.Combine(Path.Combine(Environment.CurrentDirectory, StringDecryptor.DataFolderName), StringDecryptor.DataFileName);
        XDocument keyDocument = XDocument.Parse(FileDecryptor.DecryptFile(dataPath));
        keyDocument.Root.Elements(StringDecryptor.CheckSectionName).Elements(StringDecryptor.CheckItemPrefix + this.Revision.ToString()).Descendants().Where(par => par.Name == StringDecryptor.CheckValueName).First();
        // Each value is found by section, then by an element named prefix plus revision, then by
        // the first descendant with the value name. A missing entry makes First throw, and
        // non-numeric text makes Convert throw; the outer catch shows either error.
        int used = Convert.ToInt32(keyDocument.Root.Elements(StringDecryptor.UsedSectionName).Elements(StringDecryptor.UsedItemPrefix + this.Revision.ToString()).Descendants().Where(par => par.Name == StringDecryptor.UsedValueName).First().Value);
        int limit = Convert.ToInt32(keyDocument.Root.Elements(StringDecryptor.LimitSectionName).Elements(StringDecryptor.LimitItemPrefix + this.Revision.ToString()).Descendants().Where(par => par.Name == StringDecryptor.LimitValueName).First().Value);
        bool unlimited = Convert.ToBoolean(keyDocument.Root.Elements(StringDecryptor.UnlimitedSectionName).Elements(StringDecryptor.UnlimitedItemPrefix + this.Revision.ToString()).Descendants().Where(par => par.Name == StringDecryptor.UnlimitedValueName).First().Value);
        // With limit 5 and used 5 the difference is 0, so the save is refused; with used 3 it
        // proceeds.
        if (limit - used <= 0 && !unlimited && this.Revision != 4)
          MessageBox.Show(StringDecryptor.LimitReachedPrefix + this.Revision.ToString() + StringDecryptor.LimitReachedSuffix);
        else
        {
          string keyPart = "";
          // Remove(4) keeps the first four characters and throws if UserID is shorter; that
          // exception reaches the outer catch.
          string userIDPrefix = this.UserID.Remove(4);
          if (InputValidator.IsValidKey(this.keyTextBox.Text))
          {
            string key = this.keyTextBox.Text;
            // For key AAAABBBBCCCCDDDDEEEE, revision 2 yields CCCC, revision 3 DDDD, and revision
            // 4 everything from index 16, here EEEE. Any other revision leaves keyPart empty,
            // which never equals a four-character prefix.
            switch (this.Revision)
            {
              case 2:
                keyPart = this.keyTextBox.Text.Remove(12).Remove(0, 8);
                break;
              case 3:
                keyPart = this.keyTextBox.Text.Remove(16).Remove(0, 12);
                break;
              case 4:
                keyPart = this.keyTextBox.Text.Remove(0, 16);
                break;
            }
            if (userIDPrefix == keyPart)
            {
              string keyFile = Path.Combine(Environment.CurrentDirectory, StringDecryptor.KeyFilePrefix + this.Revision.ToString());
              try
              {
                if (File.Exists(keyFile))
                {
                  // Cancelling returns before anything is written, leaving both the key file and
                  // the data file unchanged.
                  if (MessageBox.Show(StringDecryptor.OverwritePrefix + this.Revision.ToString() + StringDecryptor.OverwriteSuffix, StringDecryptor.OverwriteCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) != DialogResult.OK)
                    return;
                  File.Delete(keyFile);
                }
                // The stored content is UserID, then the revision number, then the full key,
                // encrypted into the key file.
                FileDecryptor.EncryptFile(this.UserID + this.Revision.ToString() + key, keyFile);
                // The counter is a separate section from the used entry read above; only the
                // counter is incremented here.
                XElement counter = keyDocument.Root.Elements(StringDecryptor.CounterSectionName).Elements(StringDecryptor.CounterItemPrefix + this.Revision.ToString()).Descendants().Where(par => par.Name == StringDecryptor.CounterValueName).First();
                int count = Convert.ToInt32(counter.Value) + 1;
                counter.Value = count.ToString();
                // The whole modified document is re-serialized and encrypted over the same data
                // path after the key file is written.
                FileDecryptor.EncryptFile(keyDocument.ToString(), dataPath);
                MessageBox.Show(StringDecryptor.SavedPrefix + this.Revision.ToString() + StringDecryptor.SavedSuffix);
                this.Close();
              }
              catch
              {
              }
            }
            else if (MessageBox.Show(StringDecryptor.WrongKeyPrefix + this.Revision.ToString() + StringDecryptor.WrongKeySuffix, StringDecryptor.WrongKeyCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand) == DialogResult.Retry)
              this.Close();
          }
          else
          {
            MessageBox.Show(StringDecryptor.InvalidKeyMessage);
            this.keyTextBox.Focus();
          }
        }
      }
    }
    catch (Exception ex)
    {
      MessageBox.Show(StringDecryptor.ErrorPrefix + ex.Message);
    }
  }

  private void CancelButton_Click(object sender, EventArgs e)
  {
    this.Close();
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    ComponentResourceManager resources = new ComponentResourceManager(typeof (MainForm3));
    this.keyTextBox = new TextBox();
    this.keyPanel = new Panel();
    this.saveButton = new Button();
    this.cancelButton = new Button();
    this.promptLabel = new Label();
    this.keyPanel.SuspendLayout();
    this.SuspendLayout();
    this.keyTextBox.Font = new Font(StringDecryptor.KeyFontName, 9f, FontStyle.Bold, GraphicsUnit.Point, (byte) 204);
    this.keyTextBox.Location = new Point(3, 3);
    this.keyTextBox.MaxLength = 20;
    this.keyTextBox.Name = StringDecryptor.KeyTextBoxName;
    this.keyTextBox.Size = new Size(276, 21);
    this.keyTextBox.TabIndex = 0;
    this.keyPanel.Controls.Add(this.keyTextBox);
    this.keyPanel.Location = new Point(5, 25);
    this.keyPanel.Name = StringDecryptor.KeyPanelName;
    this.keyPanel.Size = new Size(284, 28);
    this.keyPanel.TabIndex = 5;
    this.saveButton.Location = new Point(8, 59);
    this.saveButton.Name = StringDecryptor.SaveButtonName;
    this.saveButton.Size = new Size(136, 23);
    this.saveButton.TabIndex = 6;
    this.saveButton.Text = StringDecryptor.SaveButtonText;
    this.saveButton.UseVisualStyleBackColor = true;
    this.saveButton.Click += new EventHandler(this.SaveButton_Click);
    this.cancelButton.Location = new Point(150, 59);
    this.cancelButton.Name = StringDecryptor.CancelButtonName;
    this.cancelButton.Size = new Size(134, 23);
    this.cancelButton.TabIndex = 7;
    this.cancelButton.Text = StringDecryptor.CancelButtonText;
    this.cancelButton.UseVisualStyleBackColor = true;
    this.cancelButton.Click += new EventHandler(this.CancelButton_Click);
    this.promptLabel.AutoSize = true;
    this.promptLabel.Location = new Point(7, 9);
    this.promptLabel.Name = StringDecryptor.PromptLabelName;
    this.promptLabel.Size = new Size(282, 13);
    this.promptLabel.TabIndex = 8;
    this.promptLabel.Text = StringDecryptor.PromptLabelText;
    this.ClientSize = new Size(296, 88);
    this.Controls.Add(this.promptLabel);
    this.Controls.Add(this.cancelButton);
    this.Controls.Add(this.saveButton);
    this.Controls.Add(this.keyPanel);
    this.Icon = (Icon) resources.GetObject(StringDecryptor.MainForm3IconName);
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = StringDecryptor.MainForm3Name;
    this.StartPosition = FormStartPosition.CenterParent;
    this.Text = StringDecryptor.MainForm3Title;
    this.Load += new EventHandler(this.MainForm3_Load);
    this.keyPanel.ResumeLayout(false);
    this.keyPanel.PerformLayout();
    this.ResumeLayout(false);
    this.PerformLayout();
  }
}
