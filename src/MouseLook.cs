/*
 * Rotates the object from cross-platform mouse axes: both axes, yaw only or pitch only, as set by
 * axes. Start first adjusts sensitivity from the saved camera-speed choice (0, 1 or 2), then
 * Update applies input each frame.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
    public enum RotationAxes
    {
        MouseXAndY = 0,
        MouseX = 1,
        MouseY = 2
    }
    public RotationAxes axes = RotationAxes.MouseXAndY;
    public int velocitàCamera;
    private float rotationY = 0F;
    float rotationX = 0F;
    public float sensitivityX = 15F;
    public float sensitivityY = 15F;
    public float minimumX = -360F;
    public float maximumX = 360F;
    public float minimumY = -60F;
    public float maximumY = 60F;
    void Start()
    {
        // Default 1 leaves sensitivity unchanged; 0 lowers both by one and 2 raises both by one,
        // so the default 15 becomes 14, 15 or 16.
        velocitàCamera = PlayerPrefs.GetInt("VelocitàCamera", 1);
        if (velocitàCamera == 0)
        {
            sensitivityX += -1;
            sensitivityY += -1;
        }
        if (velocitàCamera == 2)
        {
            sensitivityX++;
            sensitivityY++;
        }
        // A non-positive X sensitivity is set to 0, a non-positive Y one to 0.4.
        if (sensitivityX <= 0)
            sensitivityX = 0;
        if (sensitivityY <= 0)
            sensitivityY = 0.4f;

        // With a Rigidbody, physics is kept from rotating the object, so only this script turns
        // it.
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;
    }

    void Update()
    {
        if (axes == RotationAxes.MouseXAndY)
        {
            // Yaw is rebuilt from the current angle each frame, while pitch accumulates in
            // rotationY, clamped to -60..60 by default, and is negated because a positive X Euler
            // angle tilts the view down.
            rotationX = transform.localEulerAngles.y + CrossPlatformInputManager.GetAxis("Mouse X") * sensitivityX;

            rotationY += CrossPlatformInputManager.GetAxis("Mouse Y") * sensitivityY;
            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

            transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
        }
        else if (axes == RotationAxes.MouseX)
        {
            transform.Rotate(0, CrossPlatformInputManager.GetAxis("Mouse X") * sensitivityX, 0);
            rotationX = Mathf.Clamp(rotationX, minimumX, maximumX);
        }
        else
        {
            rotationY += CrossPlatformInputManager.GetAxis("Mouse Y") * sensitivityY;
            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

            transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
        }
    }
}
