/*
 * Exposes a read-only init flag; init itself only writes two log lines.
 */
using UnityEngine;

public class  InAppManager : MonoBehaviour
{

    

    private static bool _isInited = false;
    public static bool isInited
    {
        get { return InAppManager._isInited; }
    }

    public static void init()
    {
        Debug.Log("jinru");
        Debug.Log("akls-1-----InAppManager---jinru");
      
    }
  
}
