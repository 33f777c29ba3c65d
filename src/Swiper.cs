/*
 * Rotates the cam object from the virtual joystick axes: vertical input tilts it around z, clamped
 * to plus or minus 20 degrees, while horizontal input turns it around y without limit.
 */
using UnityEngine;
using CnControls;

public class Swiper : MonoBehaviour {
    float rotz;
    float roty;
    public float rotSpeed = 0.5f;
    Vector3 originRot;
    public float dir = -1f;
    public GameObject cam;
    // Use this for initialization
    void Start () {
        originRot = cam.transform.eulerAngles;
        rotz = originRot.z;
        roty = originRot.y;
    }

    // Update is called once per frame
    void FixedUpdate()
    {

        // Inside FixedUpdate, Time.deltaTime returns the fixed step.
        rotz -= CnInputManager.GetAxis("Vertical") * Time.deltaTime * rotSpeed * dir;
        roty += CnInputManager.GetAxis("Horizontal") * Time.deltaTime * rotSpeed * dir;
        rotz = Mathf.Clamp(rotz, -20, 20);
        cam.transform.eulerAngles = new Vector3(0, roty, rotz);
    }

}
