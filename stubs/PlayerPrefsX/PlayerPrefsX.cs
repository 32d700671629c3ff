// Stand-in for PlayerPrefsX (an array helper over PlayerPrefs), written for this game: int arrays kept as one comma-separated string.
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool SetIntArray(string key, int[] array)
    {
        PlayerPrefs.SetString(key, string.Join(",", array));
        return true;
    }

    /// <summary>The stored array, or a new one of defaultSize filled with defaultValue when the key is absent.</summary>
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            int[] filled = new int[defaultSize];
            System.Array.Fill(filled, defaultValue);
            return filled;
        }
        string stored = PlayerPrefs.GetString(key, "");
        if (stored.Length == 0) return new int[0];
        return System.Array.ConvertAll(stored.Split(','), int.Parse);
    }
}
