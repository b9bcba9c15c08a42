/*
 * Looks up text by key, optionally for a nullable language id.
 */
using System;

interface ITextProvider
{
    string GetText(string key);
    string GetText(string key, Nullable<global::System.Int32> languageId);
}
