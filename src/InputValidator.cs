public static class InputValidator
{
	// A request key is 20 characters long: the length KeyGenerator.BuildKey makes and MainForm3 cuts.
	public static bool IsValidKey(string text)
	{
		return text.Length == 20;
	}
}
