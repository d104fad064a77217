/*
 * Saves and loads JSON files under Application.persistentDataPath, named by the given file name. A
 * null object is written as an empty file.
 */
using UnityEngine;
using System.IO;
using System;

public class DataSerialization
{
    public static void Save(string fileName, object obj)
    {
        string json = string.Empty;
        if (obj != null)
        {
            json = JsonUtility.ToJson(obj);
        }
        File.WriteAllText(FilePath(fileName), json);
    }

    /// <summary>
    /// Returns default(T) when JsonUtility rejects the text. A missing file goes through
    /// Convert.ChangeType(null, ...), which gives null for a reference type and throws for a value
    /// type, so callers such as PlayerManager check IsFileExists first.
    /// </summary>
    public static T Load<T>(string fileName)
    {
        if (IsFileExists(fileName))
        {
            string json = File.ReadAllText(FilePath(fileName));
            T data;
            try
            {
                data = JsonUtility.FromJson<T>(json);
            }
            catch (ArgumentException)
            {
                data = default(T);
            }
            return data;
        }
        return (T)Convert.ChangeType(null, typeof(T));
    }

    public static void Delete(string fileName)
    {
        if (IsFileExists(fileName))
        {
            File.Delete(FilePath(fileName));
        } 
    }

    public static bool IsFileExists(string fileName)
    {
        return File.Exists(Application.persistentDataPath + "/" + fileName);
    }

    public static string FilePath(string fileName)
    {
        return Application.persistentDataPath + "/" + fileName;
    }
}
