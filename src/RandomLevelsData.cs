/*
 * Saves and loads RandomLevel lists as text, with one JsonUtility object per line. Save writes
 * under Assets/Resources, and Load reads the same name back as a Resources TextAsset.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class RandomLevelsData
{
    const string dataName = "RandomLevels";
    const string dataExtension = ".json";

    public static void Save(List<RandomLevel> levels)
    {
        // Relative path, resolved against the working directory, which in the editor is the
        // project folder. File.CreateText replaces any existing file.
        string filePath = "Assets/Resources/" + dataName + dataExtension;
        using (StreamWriter stream = File.CreateText(filePath))
        {
            levels.ForEach(level => stream.WriteLine(JsonUtility.ToJson(level)));
        }
    }

    public static List<RandomLevel> Load()
    {
        TextAsset asset = Resources.Load<TextAsset>(dataName);

        // A missing asset gives an empty list rather than null.
        if(null == asset)
        {
            return new List<RandomLevel>();
        }

        using (Stream stream = new MemoryStream(asset.bytes))
        {
            List<RandomLevel> res = new List<RandomLevel>();
            using (StreamReader reader = new StreamReader(stream))
            {
                string line;
                // Each line is parsed on its own, matching Save's format of one object per line.
                while ((line = reader.ReadLine()) != null)
                {
                    res.Add(JsonUtility.FromJson<RandomLevel>(line));
                }
            }
            return res;
        }
    }
}
