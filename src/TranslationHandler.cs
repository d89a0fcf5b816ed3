/*
 * Looks up texts by key in translations.txt, which is loaded on the first call and split at the
 * first '=' of each line. An unknown key, or a duplicate key in the file, throws.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class TranslationHandler
{
    static Dictionary<string, string> texts;

    public static string Translate(string key)
    {
        texts ??= File.ReadAllLines(Path.Combine(Application.streamingAssetsPath, "translations.txt"))
            .Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
        return texts[key];
    }
}
