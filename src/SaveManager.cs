using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads the saved design list on startup, creates the save folders on first run, and captures a
/// square screenshot thumbnail for each saved design.
/// </summary>
public class SaveManager : MonoBehaviour
{
    private Camera interfejsCamera;
    public Button btnHairchanger;

    Texture2D RedTex;
    Texture2D RedSljokiceTex;
    Texture2D GreenTex;
    Texture2D GreenSljokiceTex;

    void Awake()
    {
        string result;
        // The "isFirstStart" key marks whether the save folders and the SavedItems.xml file have
        // been written before. Without it, the first run would try to read a file that does not
        // exist yet.
        if (PlayerPrefs.HasKey("isFirstStart"))
        {
            string pathSave = Path.Combine(GlobalVariables.GetDataPath(), "Save/XML/SavedItems.xml");
            //reading save from XML
            using (StreamReader reader = new StreamReader(pathSave))
            {
                result = reader.ReadToEnd();
            }
        }
        else
        {
            //creates new directory Save

            TextAsset targetFile = (TextAsset)Resources.Load("XML/StartSave");
            result = targetFile.ToString();

            string newPathSave = Path.Combine(GlobalVariables.GetDataPath(), "Save");
            // Each folder is created before the folder nested inside it. Directory.CreateDirectory
            // does nothing if the folder already exists.
            Directory.CreateDirectory(newPathSave);
            newPathSave = Path.Combine(GlobalVariables.GetDataPath(), "Save/XML");
            Directory.CreateDirectory(newPathSave);
            newPathSave = Path.Combine(GlobalVariables.GetDataPath(), "Save/Textures");
            Directory.CreateDirectory(newPathSave);
        }
        Debug.Log("result: " + result);
        Parser.ReadXMLsavedDesign(result);
        //after first start set bool

        if (!(PlayerPrefs.HasKey("isFirstStart")))
        {
            PlayerPrefs.SetInt("isFirstStart", 1);
            // Save indices begin at 2 on a fresh install.
            PlayerPrefs.SetInt("SaveIndex", 2);

            //xml upisivanje
            Parser.SaveXMLsavedDesign();
        }
    }

    // Use this for initialization
    void Start ()
    {
        interfejsCamera = GameObject.Find("UiCamera").GetComponent<Camera>();
    }

    public void SaveDesignFunc()
    {
        StartCoroutine("SaveDesign");
    }

    private IEnumerator SaveDesign()
    {
        //mora uraditi ponovo setSave Index jer se dva puta poziva funkcija na eventu
        Parser.SetSaveIndex();

        Parser.SaveXMLDesign();

        SaveTextureFace(); //writing to the file texture2D girl face

        Parser.AddSaveItemXML();

        //saveživanje imena saveova i thumbnailova, takodjer ako vec postoji takav samo overwrite
        interfejsCamera.enabled = false;

        // ReadPixels has to run after rendering has finished, which is at the end of the frame.
        yield return new WaitForEndOfFrame();//verovatno zbog pod ovim gasimo kameru

        Debug.Log("Vrsimo SaveDesign");

        // The texture is square, with each side equal to the screen width.
        Texture2D texture = new Texture2D(Screen.width, Screen.width, TextureFormat.RGB24, false);

        // Read screen contents into the texture
        //ovde u situaciji gde se cuva bez menjanja ikakve skale podesavas texturu da se ucita samo deo ili jednom scalu od 1 dim za x a drugu za y (295.0f)
        texture.ReadPixels(new Rect(0, (Screen.height - Screen.width) / 2, Screen.width, Screen.width), 0, 0);


        texture.Apply(false);

        yield return new WaitForEndOfFrame(); //zadrzavamo se kako bi uspeli do offscreen izvrsimo sve

        //Scale
        TextureScale.Bilinear(texture, Screen.width / 4, Screen.width / 4);
        yield return new WaitForEndOfFrame();

        //Encode texture into PNG
        byte[] bytes = texture.EncodeToPNG();

        //Write the thumbnail to a file in the data folder
        System.IO.File.WriteAllBytes(GlobalVariables.GetDataPath() + "/thumbScreenShoot" + Parser.saveIndex.ToString() + ".png", bytes);
        Debug.Log("CaptureScreenshot : " + GlobalVariables.GetDataPath() + "/thumbScreenShoot" + Parser.saveIndex.ToString() + ".png");

        yield return null; //kao sa dogadjaja u Servisu
        //save thumb done

        DestroyObject(texture);
        // The camera is turned back on only after the thumbnail has been written.
        interfejsCamera.enabled = true;
    }

    /// <summary>
    /// Reads SakaSave{indexName}.xml and applies it to the model. A missing file throws at the
    /// StreamReader.
    /// </summary>
    public void LoadDesign(SaveItem save)
    {
        Debug.Log("// Podesavamo saku na osnovu SaveItem-a");
        string result;
        string path = string.Empty;

        Debug.Log("LoadDesign : " + save.indexName.ToString());
        path = Path.Combine(GlobalVariables.GetDataPath(), "Save/XML/SakaSave" + save.indexName + ".xml");
        using (StreamReader reader = new StreamReader(path))
        {
            result = reader.ReadToEnd();
        }

        Debug.Log("result: " + result);
        Debug.Log("path: " + path);
        GirlData girlData = Parser.ReadXMLDesign(result);
        
        // If parsing returns null, the model is left unchanged and the face texture is not loaded.
        if (girlData != null)
        {
            Aplikacija.girlGlobal.SetGirlData(girlData);
            LoadTextureFace(save.indexName);
        }
        // Simulates a click on the hair changer button after every load, whether or not the load
        // succeeded.
        btnHairchanger.onClick.Invoke();
    }

    public void SaveTextureFace()
    {
    }

    public void LoadTextureFace(int indexSave)
    {
    }

    /// <summary>
    /// Returns null when the file does not exist. LoadImage replaces the 512x512 placeholder size
    /// with the image's own size.
    /// </summary>
    private Texture2D GetTextureFormPath(string filePath)
    {
        Texture2D textureFromPath = null;

        if (File.Exists(filePath))
        {
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                byte[] fileBytes = new byte[fileStream.Length];
                int numBytesToRead = (int)fileStream.Length;
                int numBytesRead = 0;

                // Stream.Read may return fewer bytes than were asked for, so the loop keeps
                // reading until the buffer is full or the end of the file is reached.
                while (numBytesToRead > 0)
                {
                    // Read may return anything from 0 to numBytesToRead.
                    int n = fileStream.Read(fileBytes, numBytesRead, numBytesToRead);

                    // Break when the end of the file is reached.
                    if (n == 0)
                        break;

                    numBytesRead += n;
                    numBytesToRead -= n;
                }

                textureFromPath = new Texture2D(512, 512, TextureFormat.RGBA32, false);

                textureFromPath.LoadImage(fileBytes);
            }
        }

        return textureFromPath;
    }
}
