public class LicenseForm : HelpForm
{
  /// <summary>
  /// Shows the license text in the shared Help layout.
  /// </summary>
  public LicenseForm()
    : base(StringDecryptor.LicenseFormName, StringDecryptor.LicenseFormTitle, StringDecryptor.LicenseFormText)
  {
  }
}
