/*
 * Thin wrappers around JsonFx that turn objects into JSON text and back, plus two helpers that
 * first read a TextAsset from a Resources folder.
 */
using System;
using JsonFx.Json;

public class JsonUtils
{
    public static T ParserDataFromTxtFile<T>(string from_file_txt)
    {
        // The path is relative to a Resources folder and has no extension; if nothing loads,
        // inputFile is null and reading .text throws.
        UnityEngine.TextAsset inputFile = UnityEngine.Resources.Load(from_file_txt, typeof(UnityEngine.TextAsset)) as UnityEngine.TextAsset;
        return JsonReader.Deserialize<T>(inputFile.text);
    }

    public static String ExportDataString<T>(T inputDataObj)
    {
        return JsonWriter.Serialize(inputDataObj);
    }

    public static T ParserDataFromJsonString<T>(string json)
    {
        // Gives JsonFx's result for T directly, so a JSON shape that does not match T surfaces as
        // a JsonFx exception to the caller.
        return JsonReader.Deserialize<T>(json);
    }

    public static string ParserContentDataToText(string txtFile)
    {
        // This uses the same Resources lookup as above but returns the raw text without parsing
        // it.
        UnityEngine.TextAsset inputFile = UnityEngine.Resources.Load(txtFile, typeof(UnityEngine.TextAsset)) as UnityEngine.TextAsset;
        return inputFile.text;
    }
}
