/*
 * Parses an HTML colour string, ignoring the success flag TryParseHtmlString returns.
 */
using UnityEngine;

public class ColorParserUtil
{
    public static Color GetParsedColor(string hex)
    {
        Color answer;
        ColorUtility.TryParseHtmlString(hex, out answer);

        return answer;
    }
}
