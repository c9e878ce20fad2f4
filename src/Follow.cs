using UnityEngine;

/// <summary>
/// Keeps this object at a fixed offset from target c, the offset taken when the target is set.
/// </summary>
public class Follow : MonoBehaviour {
    public GameObject c;
    Vector3 offset = new Vector3();
	// Use this for initialization
	void Start () {
        if (c==null) return;
        offset = transform.position - c.transform.position;
	}
    /// <summary>
    /// The offset is measured at the time of the call, so the current gap is kept from then on.
    /// </summary>
    public void SetTarget(GameObject c)
    {
        this.c = c;
        offset = transform.position - c.transform.position;
    }
	// Update is called once per frame
	void Update () {
        if (c == null) return;
        transform.position = c.transform.position + offset;
	}
}
