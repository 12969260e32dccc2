using System.IO;
using UnityEngine;

/// <summary>
/// Copies files shipped in the streaming assets into the writable data folder.
/// </summary>
public class AndroidStreamingAssetsManager
{
    private static AndroidStreamingAssetsManager s_Instance;

    private AndroidStreamingAssetsManager()
    {
    }

    public static AndroidStreamingAssetsManager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new AndroidStreamingAssetsManager();
            }

            return s_Instance;
        }
    }

    /// <summary>
    /// Copies sourceFolder + fileName to the persistent data path + fileName, replacing any older
    /// copy. fileName starts with "/". The copy is finished when this returns, so the save loader
    /// can read it straight away.
    /// </summary>
    public void CopyFile(string sourceFolder, string fileName)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.Copy(sourceFolder + fileName, Application.persistentDataPath + fileName, true);
    }
}
