/*
 * On any system language other than Japanese, replaces this Text with englishText at start. It
 * also swaps the font size and font, but only when englishFontSize is non-zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLocalizer : MonoBehaviour
{
    [Multiline]
    public string englishText;
    public int englishFontSize;
    public Font englishFont;

    void Start()
    {
        Text t = GetComponent<Text>();
        
        if (IsNotJapanese) {
            t.text = englishText;

            if (englishFontSize != 0) {
                t.fontSize = englishFontSize;
                t.font = englishFont;
            }
        }
    }

    public static bool IsNotJapanese {
        get {
            // Static check also used by EveryplayMetaUtil to pick English titles.
            return Application.systemLanguage != SystemLanguage.Japanese;
        }
    }
}
