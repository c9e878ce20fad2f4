/*
 * Every five seconds, saves a 360 by 360 screen block at pixel (640, 0) to CutImage.png under
 * Application.dataPath, overwriting the last file. CaptureCamera renders a given camera into a
 * temporary render texture, reads the rect, writes Screenshot.png and returns the texture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class CameraTest : MonoBehaviour{
	public Camera cam;
	float time;
	void Start () {
		
	}
	
	void Update () {
		time += Time.deltaTime;
		if (time > 5)
        {
			StartCoroutine(CutImage());
			time = 0;
		}
	}
	Texture2D CaptureCamera(Camera camera, Rect rect)
	{
		// 创建一个RenderTexture对象
		RenderTexture rt = new RenderTexture((int)rect.width, (int)rect.height, 0);
		// 临时设置相关相机的targetTexture为rt, 并手动渲染相关相机
		camera.targetTexture = rt;
		camera.Render();

		// 激活这个rt, 并从中中读取像素。
		RenderTexture.active = rt;
		Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
		screenShot.ReadPixels(rect, 0, 0);// 注：这个时候，它是从RenderTexture.active中读取像素
		screenShot.Apply();

		// 重置相关参数，以使用camera继续在屏幕上显示
		camera.targetTexture = null;
		RenderTexture.active = null; // 不再需要该RenderTexture
		Destroy(rt);

		// 最后，将这些纹理数据，成一个png图片文件
		byte[] bytes = screenShot.EncodeToPNG();
		string filename = Application.dataPath + "/Screenshot.png";
		File.WriteAllBytes(filename, bytes);
		Debug.Log(string.Format("截屏了一张照片: {0}", filename));

		return screenShot;
	}

	IEnumerator CutImage()
	{
		Texture2D cutImage = new Texture2D(360, 360, TextureFormat.RGB24, true);
		Rect rect = new Rect(640, 0, 360, 360);

		// ReadPixels reads the active target, so waiting for frame end makes the finished screen
		// the source.
		yield return new WaitForEndOfFrame();
		cutImage.ReadPixels(rect, 0, 0, true);
		cutImage.Apply();

		// Yielding a plain object resumes the coroutine on the next frame.
		yield return cutImage;

		byte[] byt = cutImage.EncodeToPNG();
		File.WriteAllBytes(Application.dataPath + "/CutImage.png", byt);
		string filename = Application.dataPath + "/CutImage.png";
		Debug.Log(string.Format("截屏了一张照片: {0}", filename));
		// Each capture makes a new texture, so it is released once its file is written.
		Destroy(cutImage);
	}
}
