using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class MainForm2 : Form
{
  private TextBox idTextBox;
  private TextBox mailTextBox;
  private TextBox requestKeyTextBox;
  private Button buildKeyButton;
  private Button closeButton;
  private string userID;
  private IContainer components = null;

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

  public MainForm2()
  {
    this.InitializeComponent();
  }

  /// <summary>
  /// Load copies UserID into the read-only box, so UserID must be set before the form is shown.
  /// </summary>
  private void MainForm2_Load(object sender, EventArgs e)
  {
    this.idTextBox.Text = this.UserID;
  }

  private void BuildKeyButton_Click(object sender, EventArgs e)
  {
    // Builds from the UserID property rather than from idTextBox, so the read-only box never feeds
    // the key.
    this.requestKeyTextBox.Text = KeyGenerator.BuildKey(this.UserID, this.mailTextBox.Text);
  }

  private void CloseButton_Click(object sender, EventArgs e)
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
    this.idTextBox = new TextBox();
    this.mailTextBox = new TextBox();
    this.requestKeyTextBox = new TextBox();
    this.buildKeyButton = new Button();
    this.closeButton = new Button();
    this.SuspendLayout();
    this.idTextBox.Location = new Point(5, 5);
    this.idTextBox.Name = StringDecryptor.UserIDTextBoxName;
    this.idTextBox.ReadOnly = true;
    this.idTextBox.Size = new Size(284, 21);
    this.idTextBox.TabIndex = 0;
    this.idTextBox.TabStop = false;
    this.mailTextBox.Location = new Point(5, 32);
    this.mailTextBox.Name = StringDecryptor.MailTextBoxName;
    this.mailTextBox.Size = new Size(284, 21);
    this.mailTextBox.TabIndex = 1;
    this.requestKeyTextBox.Font = new Font(StringDecryptor.RequestKeyFontName, 9f, FontStyle.Bold, GraphicsUnit.Point, (byte) 204);
    this.requestKeyTextBox.Location = new Point(5, 59);
    this.requestKeyTextBox.Name = StringDecryptor.RequestKeyTextBoxName;
    this.requestKeyTextBox.ReadOnly = true;
    this.requestKeyTextBox.Size = new Size(284, 21);
    this.requestKeyTextBox.TabIndex = 2;
    this.buildKeyButton.Location = new Point(5, 86);
    this.buildKeyButton.Name = StringDecryptor.BuildKeyButtonName;
    this.buildKeyButton.Size = new Size(139, 23);
    this.buildKeyButton.TabIndex = 3;
    this.buildKeyButton.Text = StringDecryptor.BuildKeyButtonText;
    this.buildKeyButton.UseVisualStyleBackColor = true;
    this.buildKeyButton.Click += new EventHandler(this.BuildKeyButton_Click);
    this.closeButton.Location = new Point(150, 86);
    this.closeButton.Name = StringDecryptor.MainForm2CloseButtonName;
    this.closeButton.Size = new Size(139, 23);
    this.closeButton.TabIndex = 4;
    this.closeButton.Text = StringDecryptor.MainForm2CloseButtonText;
    this.closeButton.UseVisualStyleBackColor = true;
    this.closeButton.Click += new EventHandler(this.CloseButton_Click);
    this.ClientSize = new Size(294, 114);
    this.Controls.Add(this.closeButton);
    this.Controls.Add(this.buildKeyButton);
    this.Controls.Add(this.requestKeyTextBox);
    this.Controls.Add(this.mailTextBox);
    this.Controls.Add(this.idTextBox);
    this.Font = new Font(StringDecryptor.MainForm2FontName, 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = StringDecryptor.MainForm2Name;
    this.StartPosition = FormStartPosition.CenterParent;
    this.Text = StringDecryptor.MainForm2Title;
    this.Load += new EventHandler(this.MainForm2_Load);
    this.ResumeLayout(false);
    this.PerformLayout();
  }
}
