public class ProductInfoForm : HelpForm
{
  /// <summary>
  /// Shows the product info text in the shared Help layout.
  /// </summary>
  public ProductInfoForm()
    : base(StringDecryptor.ProductInfoFormName, StringDecryptor.ProductInfoFormTitle, StringDecryptor.ProductInfoFormText)
  {
  }
}
