// Stand-in for the IxvoFen string extensions.
namespace IxvoFen.Framework.Display.ExtensionMethods.String;

public static class StringExtensions
{
    public static string GetSubStringWithSymbol(this string text, int maxLength, string symbol)
    {
        if (text is null || text.Length <= maxLength)
            return text;
        return text.Substring(0, maxLength) + symbol;
    }
}
