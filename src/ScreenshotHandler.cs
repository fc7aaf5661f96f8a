/*
 * TakeScreenshot starts a coroutine that waits for the end of the frame so rendering is finished,
 * then plays a shutter sound, reads the whole screen into an RGB texture, encodes it as PNG and
 * writes it one folder above Application.dataPath under a timestamped name. The texture is
 * destroyed after the write.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class ScreenshotHandler : MonoBehaviour
{
    [SerializeField] private AudioClip screenshotSound;

    IEnumerator Screenshot()
    {
        yield return new WaitForEndOfFrame();

        gameObject.GetComponent<AudioSource>().PlayOneShot(screenshotSound, 1f);


        var texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        texture.Apply();

        // The timestamp has one-second resolution, so two shots in the same second write to the
        // same file name and the later one replaces the earlier.
        var screenshotName = "Screenshot_Sizeable_" + System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".png";
        byte[] _bytes = texture.EncodeToPNG();
        System.IO.File.WriteAllBytes(Application.dataPath + "/../" + screenshotName, _bytes);
        Destroy(texture);
        Debug.Log("Saves Screenshot");
    }

    public void TakeScreenshot()
    {
        StartCoroutine("Screenshot");
    }
}
