/*
 * Turns joystick input into a clamped local rotation. JoystickControll stores the latest
 * direction. Each FixedUpdate adds x to yaw and subtracts y from pitch, scaled by inputSpeed and
 * frame time, then clamps each angle to its limits. Start seeds both angles from the current
 * rotation.
 */
using UnityEngine;

public class myJoystickInputControll : MonoBehaviour {

    private float xAxis;
    private float yAxis;

    private Vector3 angle;
    Vector2 JoystickInputs;

    public Vector2 yAxisLimits;
    public Vector2 xAxisLimits;
    public float inputSpeed;

    float initialYAxis;
    float initialXAxis;
    bool axisChanged;

    void Start()
    {
       angle  = transform.eulerAngles;
        xAxis = angle.y;
        yAxis = angle.x;

        initialXAxis = xAxis;
        initialYAxis = yAxis;

       
        
    }

    public void JoystickControll(Vector2 direction)
    {
        JoystickInputs.x =  direction.x ;
        JoystickInputs.y =  direction.y ;

    }
   

    /// <summary>
    /// Removes at most one full turn and then clamps, e.g. 400 with limits -60..60 becomes 40.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360f)
        {
            angle += 360f;
        }
        if (angle > 360f)
        {
            angle -= 360f;
        }
        return Mathf.Clamp(angle, min, max);
    }

    void FixedUpdate()
    {
        // The stored input persists until the next JoystickControll call, so a nonzero direction
        // keeps turning every step. With inputSpeed 30 and x of 1 over a 0.02 s step, yaw grows by
        // 0.6 degrees.
        xAxis += JoystickInputs.x * inputSpeed * Time.deltaTime;
        yAxis -= JoystickInputs.y * inputSpeed * Time.deltaTime;

        yAxis = ClampAngle(yAxis, yAxisLimits.x, yAxisLimits.y);
        xAxis = ClampAngle(xAxis, xAxisLimits.x, xAxisLimits.y);
        transform.localRotation = Quaternion.Euler(yAxis, xAxis, 0.0f);
    }
}
