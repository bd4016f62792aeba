// Stand-in for ResourceText: the program hides InfoForm's heading text behind this class, and it is
// not decoded here. It returns the smallest valid RTF holding only its own name.
public static class ResourceText
{
	public static string GetHeadingText()
	{
		return @"{\rtf1 " + nameof(GetHeadingText) + "}";
	}
}
