using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

// The Help menu's forms: a read-only text and a button that closes the form.
public class HelpForm : Form
{
  private TextBox helpTextBox;
  private Button closeButton;
  private IContainer components = null;

  /// <summary>
  /// Protected, so only the Help forms that derive from it can create one.
  /// </summary>
  protected HelpForm(string name, string title, string text)
  {
    // Must run first: it creates helpTextBox, which is still null before this call.
    this.InitializeComponent();
    this.Name = name;
    this.Text = title;
    this.helpTextBox.Text = text;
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
    this.helpTextBox = new TextBox();
    this.closeButton = new Button();
    this.SuspendLayout();
    this.helpTextBox.BorderStyle = BorderStyle.None;
    this.helpTextBox.Location = new Point(5, 5);
    this.helpTextBox.Multiline = true;
    this.helpTextBox.Name = StringDecryptor.HelpTextBoxName;
    this.helpTextBox.ReadOnly = true;
    this.helpTextBox.Size = new Size(284, 110);
    this.helpTextBox.TabIndex = 0;
    this.helpTextBox.TabStop = false;
    this.closeButton.Location = new Point(150, 121);
    this.closeButton.Name = StringDecryptor.HelpCloseButtonName;
    this.closeButton.Size = new Size(139, 23);
    this.closeButton.TabIndex = 1;
    this.closeButton.Text = StringDecryptor.HelpCloseButtonText;
    this.closeButton.UseVisualStyleBackColor = true;
    this.closeButton.Click += new EventHandler(this.CloseButton_Click);
    this.ClientSize = new Size(294, 149);
    this.Controls.Add(this.closeButton);
    this.Controls.Add(this.helpTextBox);
    this.Font = new Font(StringDecryptor.HelpFontName, 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.StartPosition = FormStartPosition.CenterParent;
    this.ResumeLayout(false);
    this.PerformLayout();
  }
}
