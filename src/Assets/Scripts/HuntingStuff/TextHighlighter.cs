// the game highlights a word in its texts by writing it in capitals
public static class TextHighlighter
{
	public static string GetHighlighted(string text)
	{
		return text.ToUpper();
	}
}
