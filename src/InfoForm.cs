/*
 * A fixed-size, centred dialog with a read-only rich-text area above two buttons. The text arrives
 * as RTF from ResourceText only when the Load event fires, so the box is empty right after
 * construction. Confirming shows a message, stores a setting through ConfigFile and closes; the
 * other button just closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

public class InfoForm : Form
{
  private Button confirmButton;
  private Button closeButton;
  private RichTextBox infoTextBox;
  private int version;
  private XDocument document;
  private IContainer components = null;

  public int Version
  {
    get
    {
      return this.version;
    }
    set
    {
      this.version = value;
    }
  }

  public XDocument Document
  {
    get
    {
      return this.document;
    }
    set
    {
      this.document = value;
    }
  }

  public InfoForm()
  {
    this.InitializeComponent();
  }

  private void InfoForm_Load(object sender, EventArgs e)
  {
    // Assigning Rtf rather than Text makes the box parse the returned string as rich text format
    // markup.
    this.infoTextBox.Rtf = ResourceText.GetHeadingText();
  }

  private void CloseButton_Click(object sender, EventArgs e)
  {
    this.Close();
  }

  private void ConfirmButton_Click(object sender, EventArgs e)
  {
    MessageBox.Show(StringDecryptor.ConfirmMessage);
    // MessageBox.Show is modal, so the setting is written only after the user dismisses the
    // message.
    ConfigFile.SaveSetting(StringDecryptor.ConfirmSettingName);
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
    ComponentResourceManager resources = new ComponentResourceManager(typeof (InfoForm));
    this.confirmButton = new Button();
    this.closeButton = new Button();
    this.infoTextBox = new RichTextBox();
    this.SuspendLayout();
    this.confirmButton.Font = new Font(StringDecryptor.ConfirmButtonFontName, 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
    this.confirmButton.Location = new Point(2, 146);
    this.confirmButton.Name = StringDecryptor.ConfirmButtonName;
    this.confirmButton.Size = new Size(166, 25);
    this.confirmButton.TabIndex = 5;
    this.confirmButton.Text = StringDecryptor.ConfirmButtonText;
    this.confirmButton.UseVisualStyleBackColor = true;
    this.confirmButton.Click += new EventHandler(this.ConfirmButton_Click);
    this.closeButton.Font = new Font(StringDecryptor.CloseButtonFontName, 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
    this.closeButton.Location = new Point(174, 146);
    this.closeButton.Name = StringDecryptor.CloseButtonName;
    this.closeButton.Size = new Size(178, 25);
    this.closeButton.TabIndex = 6;
    this.closeButton.Text = StringDecryptor.CloseButtonText;
    this.closeButton.UseVisualStyleBackColor = true;
    this.closeButton.Click += new EventHandler(this.CloseButton_Click);
    this.infoTextBox.BorderStyle = BorderStyle.None;
    this.infoTextBox.Location = new Point(2, 1);
    this.infoTextBox.Name = StringDecryptor.InfoTextBoxName;
    this.infoTextBox.ReadOnly = true;
    this.infoTextBox.ScrollBars = RichTextBoxScrollBars.None;
    this.infoTextBox.Size = new Size(350, 139);
    this.infoTextBox.TabIndex = 7;
    this.infoTextBox.Text = "";
    this.ClientSize = new Size(353, 173);
    this.Controls.Add(this.infoTextBox);
    this.Controls.Add(this.closeButton);
    this.Controls.Add(this.confirmButton);
    this.Icon = (Icon) resources.GetObject(StringDecryptor.InfoFormIconName);
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = StringDecryptor.InfoFormName;
    this.StartPosition = FormStartPosition.CenterScreen;
    this.Text = StringDecryptor.InfoFormTitle;
    this.Load += new EventHandler(this.InfoForm_Load);
    this.ResumeLayout(false);
  }
}
