/*
 * Turns the object about its vertical axis toward the camera, only while its renderer is visible
 * and once every skip frames. skip is static, so setSkip changes the rate for every instance.
 */
using UnityEngine;

public class Billboard : MonoBehaviour {
    public static int skip=10;
    [Tooltip("カメラもレンダーも未セットでOK　直接指定したい場合に利用")]
    public Camera camera;
    private Transform tra;
    public Renderer rend;
    private int skip_c;

	void Start () {
        tra = transform;
        if(rend == null) rend = gameObject.GetComponent<Renderer>();
        if(camera == null) camera = Camera.main;

	}

    void Update()
    {
        billboard();
        
    }
    void billboard() {
        if(!rend.isVisible) return;
        if(gameObject) skip_c++;
        if(skip_c < skip) return;
        skip_c = 0;
        Vector3 v = camera.transform.position;
        // Raising the target to this object's own height keeps LookAt from tilting it up or down.
        v.y = tra.position.y;
        tra.LookAt(v);
    }

    public static void setSkip(int x) {
        skip = x;
    }

}
