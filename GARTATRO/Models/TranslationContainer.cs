/*
 * Bundles a Hashtable of translations with three flags that are fixed at construction and exposed
 * read-only, while Translations stays a public field. Copying the struct copies the Hashtable
 * reference, so all copies share one table.
 */
using System.Collections;

namespace GARTATRO.Models {
public struct TranslationContainer
{
    public Hashtable Translations;
    private bool addLanguage;
    private bool textToXX;
    private bool textToJunk;

    public TranslationContainer(Hashtable translations, bool addLanguage, bool textToXx, bool textToJunk)
    {
        Translations = translations;
        this.addLanguage = addLanguage;
        this.textToXX = textToXx;
        this.textToJunk = textToJunk;
    }

    public bool AddLanguage
    {
        get { return addLanguage; }
    }

    public bool TextToXX
    {
        get { return textToXX; }
    }

    public bool TextToJunk
    {
        get { return textToJunk; }
    }
}
}
