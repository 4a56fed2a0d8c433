/*
 * Renders the car camera into a RenderTexture, saves the result as a PNG under
 * persistentDataPath/screenshots, and opens a share intent with the image and the current
 * distance. TakeHiResShot only sets a flag. The capture happens in the next LateUpdate, after the
 * frame's updates, and the flag is then cleared so that each request shares once.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;

public class ShareImg : MonoBehaviour {

    [SerializeField]
    private RenderTexture rt;
    private bool takeHiResShot = false;


    private Instantiator inst;

    private Camera childCam;
   
    void Start()
    {
        inst = GameObject.FindGameObjectWithTag("Instantiator").GetComponent<Instantiator>();
        childCam = inst.GetCarCamera();
        
    }

    /// <summary>
    /// Builds a path that includes a timestamp; for example, width 1024 and height 512 give
    /// screen_1024x512_ followed by the date and time to the second.
    /// </summary>
    public static string ScreenShotName(int width, int height)
    {
        return string.Format("{0}/screenshots/screen_{1}x{2}_{3}.png",
                             Application.persistentDataPath,
                             width, height,
                             System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
    }

    public void TakeHiResShot()
    {
        takeHiResShot = true;
    }

    void LateUpdate()
    {

        if (takeHiResShot)
        {
            // Sending the camera's output to rt makes Render draw into that texture instead of the
            // screen.
            childCam.targetTexture = rt;
            Texture2D screenShot = new Texture2D(rt.width, rt.height, TextureFormat.RGB24, false);
            childCam.Render();
            // ReadPixels copies from the active RenderTexture, so rt must be made active before
            // the read.
            RenderTexture.active = rt;
            
            screenShot.ReadPixels(new Rect(0f, 0f, rt.width, rt.height), 0, 0);
            
            
            byte[] bytes = screenShot.EncodeToPNG();
            string filename = ScreenShotName(rt.width, rt.height);
            // Creates the folder on first use, because WriteAllBytes needs it to exist.
            if (!Directory.Exists(Application.persistentDataPath + "/screenshots"))
            {
                Directory.CreateDirectory(Application.persistentDataPath + "/screenshots");
            }
            File.WriteAllBytes(filename, bytes);
            Debug.Log(string.Format("Took screenshot to: {0}", filename));

            // This overload takes the Texture2D itself rather than the saved file path. The
            // message includes the distance read at capture time.
            AndroidSocialGate.StartShareIntent("Share", "I achieved " + GameObject.FindGameObjectWithTag("Distance").GetComponent<GetDistance>().getActualDistance() + " mts in this awesome game, can you beat it? Download now! https://play.google.com/store/apps/details?id=com.example.app", screenShot, string.Empty);

            takeHiResShot = false;
        }
    }

    private IEnumerator shareCo(string path)
    {
        yield return new WaitForSeconds(3f);
        
        AndroidSocialGate.StartShareIntent("tutke", "desc", path);
        Debug.Log("share:" + path);

    }
}
