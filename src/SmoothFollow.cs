using UnityEngine;

public class SmoothFollow : MonoBehaviour
{

    public static SmoothFollow instance;

    [SerializeField]
    private float distance = 10.0f;

    [SerializeField]
    private float height = 5.0f;

    [SerializeField]
    private float rotationDamping;

    [SerializeField]
    private float heightDamping;

   /// <summary>
   /// Set by other code; while it is null the camera doesn't move.
   /// </summary>
   internal Transform target;
    void Awake ()
    {
        instance = this;
    }

    void LateUpdate()
    {
        // Early out if we dont have a target
        if (!target) return;

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;


        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to distance meters behind the target
        transform.position = target.position;
        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x , currentHeight, transform.position.z);

        // Always look at the target
        transform.LookAt(target);

    }
}
