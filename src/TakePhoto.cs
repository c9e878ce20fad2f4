using UnityEngine;

/// <summary>
/// On the main camera: CarPhoto renders the camera into Global.T, the photo the game-over screen
/// shows.
/// </summary>
public class TakePhoto : MonoBehaviour
{
    public void CarPhoto()
    {
        Camera cam = GetComponent<Camera>();
        RenderTexture rt = new RenderTexture(Global.T.width, Global.T.height, 0);
        // 临时设置相机的targetTexture为rt并渲染
        cam.targetTexture = rt;
        cam.Render();
        RenderTexture.active = rt;
        Global.T.ReadPixels(new Rect(0, 0, Global.T.width, Global.T.height), 0, 0);
        Global.T.Apply();
        // 重置参数
        cam.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);
    }
}
