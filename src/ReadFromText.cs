/*
 * Loads the Resources text asset named by nameTxtFile at Awake, splits it on '\n' into the static
 * splitData, and keeps its object across scene loads.
 */
using UnityEngine;

class ReadFromText : MonoBehaviour
{
    public string nameTxtFile="urls";
    public static string[] splitData;

   

    void Awake()
    {
		DontDestroyOnLoad(this.gameObject);
        Read(nameTxtFile);
    }

    void Read(string nameFile)
    {
        TextAsset file = (TextAsset)Resources.Load(nameFile);

        string data = file.ToString();

        // Line i holds the address that DownloadImage.DownloadPortrait uses for character index i.
        splitData = data.Split('\n');
      
    }

}
