/*
 * Loads each text type's file from Resources on its first request and then answers from the cached
 * key and text pairs.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Texts by key from the "key=text" lines of Resources/Loc/&lt;type&gt;, each file loaded once.
/// </summary>
public class LocM2 : MonoBehaviour
{
    public static LocM2 _LC2;
    Dictionary<LocType, Dictionary<string, string>> texts = new Dictionary<LocType, Dictionary<string, string>>();

    void Awake()
    {
        _LC2 = this;
    }

    public string GetLocText(string key, LocType type)
    {
        if (!texts.ContainsKey(type))
        {
            texts.Add(type, new Dictionary<string, string>());
            TextAsset file = (TextAsset)Resources.Load("Loc/" + type);
            foreach (string line in file.text.Split('\n'))
            {
                // Splitting at the first '=' only keeps any later '=' in the text, so "A=b=c"
                // gives key A and text "b=c"; lines without '=' are skipped, a repeated key keeps
                // its last text, and the '\r' of CRLF lines is trimmed.
                string[] pair = line.TrimEnd('\r').Split(new char[] { '=' }, 2);
                if (pair.Length == 2) texts[type][pair[0]] = pair[1];
            }
        }

        // A key the file lacks throws KeyNotFoundException.
        return texts[type][key];
    }
}
