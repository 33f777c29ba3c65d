using UnityEngine;

/// <summary>
/// Turns the camera by dragging; distance from the touch start, not per-frame motion, sets speed.
/// </summary>
public class Swiper1 : MonoBehaviour {
    Touch initTouch = new Touch();
    float rotz;
    float roty;
    public float rotSpeed = 0.5f;
    Vector3 originRot;
    public float dir = -1f;
    public GameObject cam;
    void Start () {
        originRot = cam.transform.eulerAngles;
        rotz = originRot.z;
        roty = originRot.y;
    }
   
    // Update is called once per frame
    void Update()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                initTouch = touch;
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                // Offset from where the touch began, so holding a finger still away from the start
                // keeps rotating, e.g. 100 px at rotSpeed 0.5 turns 50 degrees a second.
                float deltaX = initTouch.position.x - touch.position.x;
                float deltaY = initTouch.position.y - touch.position.y;
                rotz -= deltaY * Time.deltaTime * rotSpeed * dir;
                roty += deltaX * Time.deltaTime * rotSpeed * dir;
                rotz = Mathf.Clamp(rotz, -20, 20);
                cam.transform.eulerAngles = new Vector3(0, roty, rotz);
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                // Resets the start so a stale touch is not reused.
                initTouch = new Touch();
            }
        }
    }
}
