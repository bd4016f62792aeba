using System;
using System.Windows.Forms;

/// <summary>
/// Adds the product name and version on a new line after the about text.
/// </summary>
public class AboutBox : HelpForm
{
  public AboutBox()
    : base(StringDecryptor.AboutBoxName, StringDecryptor.AboutBoxTitle,
      StringDecryptor.AboutBoxText + Environment.NewLine + Application.ProductName + " " + Application.ProductVersion)
  {
  }
}
