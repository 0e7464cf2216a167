/*
 * Captures the screen once when the component starts and posts it as a PNG in a form to API_URL,
 * then prints the error or a success line.
 */
using UnityEngine;
using System.Collections;

public class ImageUploader : MonoBehaviour
{
	public string API_URL = "http://localhost/cgi-bin/env.cgi?post" ;
		
	IEnumerator Start()
	{
		yield return UploadPNGScreenShot();
	}

	IEnumerator UploadPNGScreenShot()
	{
		// Pixels are read after the frame finishes rendering, so the capture holds the complete
		// frame.
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D( width, height, TextureFormat.RGB24, false );
		tex.ReadPixels( new Rect(0, 0, width, height), 0, 0 );
		tex.Apply();

		byte[] bytes = tex.EncodeToPNG();
		Destroy( tex );

		WWWForm form = new WWWForm();
		form.AddField("frameCount", Time.frameCount.ToString() );
		form.AddBinaryData("fileUpload", bytes);
				
		WWW w = new WWW(API_URL, form);
		yield return w;
		if (w.error != null)
		{
			print( w.error );
		}
		else {
			print( "Finished Uploading Screenshot" );
		}
	}
}
