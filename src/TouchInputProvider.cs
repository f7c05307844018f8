/*
 * Turns a press on the left or right part of the screen into steering of -1 or 1. In the editor
 * the left mouse button decides; on a device the first touch found in either part is locked by its
 * finger id, and only that finger holds the area until it ends, is cancelled or is no longer
 * listed. Any release resets area to None, so GetSteer returns 0.
 */
using UnityEngine;

public class TouchInputProvider : MonoBehaviour 
{
    // 输入区域枚举定义
    public enum Area
    {
        None = 0,
        Left = 1,
        Right = 2
    };

    public Area area;

    private float steer;

    /// <summary>
    /// Defaults only; Start replaces both with halves of the actual screen.
    /// </summary>
    public Rect leftRect = new Rect(0, 0, 420, 480);
    public Rect rgtRect = new Rect(430, 0, 420, 480);

    private int lastFingerID = -1;

    // Use this for initialization
    void Start () 
    {       
        leftRect = new Rect(0, 0, Screen.width / 2, Screen.height);
        // The right rect begins 10 px past the middle, so on a 1280-wide screen left covers x 0 to
        // 640, right starts at 650, and presses between them hit neither.
        rgtRect = new Rect(Screen.width / 2 + 10, 0, Screen.width / 2, Screen.height);
        reset();
    }
	
    // Update is called once per frame
    void Update () 
    {
        if (Application.isEditor)
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (leftRect.Contains(Input.mousePosition))
                {
                    area = Area.Left;
                }
                else if (rgtRect.Contains(Input.mousePosition))
                {
                    area = Area.Right;
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                reset();
            }
            // In the editor only the mouse is read, and the touch handling below is skipped.
            return;
        }

        // -1 means no finger is locked.
        if (lastFingerID != -1)
        {
            bool existAlready = false;

            // 检查跟踪中的手指状态
            foreach (Touch touch in Input.touches)
            {
                if (touch.fingerId == lastFingerID)
                {
                    switch (touch.phase)
                    {
                        case TouchPhase.Began:
                            break;
                        case TouchPhase.Canceled:
                        case TouchPhase.Ended:
                            reset();
                            break;
                        case TouchPhase.Moved:
                            break;
                        case TouchPhase.Stationary:


                            break;
                    }
                    existAlready = true;
                }
            }
            // A locked finger missing from Input.touches also releases the lock.
            if (!existAlready)
            {
                reset();
            }
        }
        else
        {
            // 检查所有的手指，看哪个手指是合适的
            foreach (Touch touch in Input.touches)
            {
                if (leftRect.Contains(touch.position))
                {
                    area = Area.Left;

                    // 锁定此手指，只有此手指弹起后才会解除锁定
                    lastFingerID = touch.fingerId;
                    // Only the first touch found in either part locks; other fingers are ignored
                    // until it lifts.
                    break;
                }
                else if (rgtRect.Contains(touch.position))
                {
                    area = Area.Right;

                    // 锁定此手指，只有此手指弹起后才会解除锁定
                    lastFingerID = touch.fingerId;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Steer comes from the area alone, so it is always -1, 0 or 1.
    /// </summary>
    public float GetSteer()
    {
        switch (area)
        {
            case Area.Left:
                steer = -1.0f;
                break;
            case Area.Right:
                steer = 1.0f;
                break;
            case Area.None:
            default:
                steer = 0;
                break;
        }


        return steer; 
    }
    private void ApplySteerWithFixedSpeed(float targetSteer, float followSpeed)
    {
        if (targetSteer > steer)
        {
            // 累加值低速趋向增量
            steer += followSpeed * Time.deltaTime;
            if (steer > targetSteer)
            {
                steer = targetSteer;
            }
        }
        else if (targetSteer < steer)
        {
            // 累加反向增量
            steer -= followSpeed * Time.deltaTime;
            if (steer < targetSteer)
            {
                steer = targetSteer;
            }
        }
    }

    /// <summary>
    /// Clears both the lock and the area, so the next GetSteer returns 0.
    /// </summary>
    private void reset()
    {
        lastFingerID = -1;
        area = Area.None;
    }
}
