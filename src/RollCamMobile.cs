/*
 * Turns the object around its vertical axis as a touch drags sideways, keeping X and Z at zero.
 */
using UnityEngine;

public class RollCamMobile : MonoBehaviour
{
    public float rotSpeed = 0.2f;
    public float dir = -1;

    float rotY;
    Vector3 origRot;

    private Touch initTouch = new Touch();

    // Use this for initialization
    void Start()
    {
        origRot = transform.eulerAngles;
        rotY = origRot.y;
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
                // The offset is measured from where the touch began, so the turn speeds up as the
                // finger moves farther. Dragging 100 pixels left with rotSpeed 0.2, dir -1 and a
                // 0.016 s frame changes rotY by -0.32 degrees each frame.
                float deltaX = initTouch.position.x - touch.position.x;
                rotY += deltaX * Time.deltaTime * rotSpeed*dir;
                transform.eulerAngles = new Vector3(0, rotY, 0);
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                initTouch = new Touch();
            }
        }
    }
}
