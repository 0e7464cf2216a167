using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class MyUtils
{
    /// <summary>
    /// Lower-case hex MD5 of the UTF-8 text (the request signatures).
    /// </summary>
    public static string Md5Sum(string strToEncrypt)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(strToEncrypt);
        byte[] hashBytes;
        using (MD5 md5 = MD5.Create())
        {
            hashBytes = md5.ComputeHash(bytes);
        }
        StringBuilder hashString = new StringBuilder();
        for (int i = 0; i < hashBytes.Length; i++)
        {
            hashString.Append(hashBytes[i].ToString("x2"));
        }
        return hashString.ToString();
    }

    /// <summary>
    /// Cached copy of a downloaded image, or null when there is none.
    /// </summary>
    public static Texture2D LoadImageCache(string url)
    {
        string path = GetImageCachePath(url);
        if (!File.Exists(path))
        {
            return null;
        }
        Texture2D texture = new Texture2D(2, 2);
        texture.LoadImage(File.ReadAllBytes(path));
        return texture;
    }

    public static void CacheImage(Texture2D texture, string url)
    {
        string path = GetImageCachePath(url);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, texture.EncodeToPNG());
    }

    /// <summary>
    /// Saves the texture as fileName.png in the persistent data folder.
    /// </summary>
    public static void SaveTextureToFile(Texture2D texture, string fileName)
    {
        File.WriteAllBytes(Path.Combine(Application.persistentDataPath, fileName + ".png"), texture.EncodeToPNG());
    }

    static string GetImageCachePath(string url)
    {
        return Path.Combine(Application.persistentDataPath, "ImageCache", Md5Sum(url) + ".png");
    }
}
