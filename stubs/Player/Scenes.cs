// Stand-in for the game's scene files: builds the root objects of each scene that the scripts
// look up. Map scenes share the menu camera and add the course.
using UnityEngine;

public static class Scenes
{
    public static void Build(string scene)
    {
        if (scene == "LoadScene")
        {
            new GameObject("LoadScene").AddComponent<LoadScene>();
            return;
        }
        bool map = scene.StartsWith("map");
        GameObject camera = new GameObject("Main Camera");
        camera.SetActive(false);
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        LoadDataUI load = camera.AddComponent<LoadDataUI>();
        camera.AddComponent<Follow>();
        camera.AddComponent<TakePhoto>();
        GameObject coinSound = new GameObject("coinSound");
        coinSound.transform.parent = camera.transform;
        coinSound.AddComponent<AudioSource>();
        GameObject music = new GameObject("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicSwitch>();
        if (!map)
        {
            new GameObject("CarPoint").transform.position = new Vector3(0, 0, 0);
            camera.SetActive(true);
            return;
        }
        GameObject start = new GameObject("StartPoint");
        start.transform.position = new Vector3(0, 0.9f, 0);
        load.StartPoint = start;
        camera.SetActive(true);
        // 地面：顶面在 y = 0，第 30 层
        GameObject ground = new GameObject("Map" + scene.Substring(3));
        ground.layer = 30;
        ground.transform.position = new Vector3(2600, -10, 0);
        ground.AddComponent<BoxCollider2D>().size = new Vector2(5400, 20);
        new GameObject("PickupManager").AddComponent<PickupManager>();
        GameObject bridge = new GameObject("BridgeBuilder");
        bridge.SetActive(false);
        bridge.transform.position = new Vector3(1000, 0, 0);
        GameObject end = new GameObject("EndPoint");
        end.transform.parent = bridge.transform;
        end.transform.position = new Vector3(1040, 0, 0);
        BridgeBuilder builder = bridge.AddComponent<BridgeBuilder>();
        builder.Step = 8;
        builder.StepDistance = 0.5f;
        builder.EndPoint = end;
        bridge.SetActive(true);
    }
}
