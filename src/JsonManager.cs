/*
 * Reads a whole object from a JSON file, or writes one out and replaces the file's contents,
 * through LitJson's JsonMapper.
 */
using System.IO;
using LitJson;

/// <summary>
/// Json存档读写（LitJson）
/// </summary>
public class JsonManager
{
    public static T ReadFromJson<T>(string path)
    {
        return JsonMapper.ToObject<T>(File.ReadAllText(path));
    }

    public static void SaveToJson<T>(T data, string path)
    {
        File.WriteAllText(path, JsonMapper.ToJson(data));
    }
}
