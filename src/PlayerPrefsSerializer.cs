/*
 * Writes with a serializer for the value's runtime type and reads back with one for T, so T must
 * match the saved type.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Keeps an object in PlayerPrefs as XML text.
/// </summary>
public static class PlayerPrefsSerializer
{
    public static void Save(string key, object value)
    {
        StringWriter writer = new StringWriter();
        new XmlSerializer(value.GetType()).Serialize(writer, value);
        PlayerPrefs.SetString(key, writer.ToString());
    }

    public static T Load<T>(string key)
    {
        // A missing key returns default(T), which is null for classes, instead of throwing.
        if (!PlayerPrefs.HasKey(key))
            return default(T);

        return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(PlayerPrefs.GetString(key)));
    }
}
