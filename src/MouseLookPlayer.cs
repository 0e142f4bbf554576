using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Same look logic as MouseLook, but with fixed sensitivities and a limit on how far the camera can
/// turn.
/// </summary>
public class MouseLookPlayer : MonoBehaviour
{
	public enum RotationAxes
	{
		MouseXAndY = 0,
		MouseX = 1,
		MouseY = 2
	}
	public RotationAxes axes = RotationAxes.MouseXAndY;
	private float rotationY = 0F;
	float rotationX = 0F;
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	public float minimumX = -360F;
	public float maximumX = 360F;
	public float minimumY = -60F;
	public float maximumY = 60F;
	void Update()
	{
		if (axes == RotationAxes.MouseXAndY)
		{
			{
				// This compares the quaternion's y component, not an angle. Look input is kept only
				// while the rotation it gives stays strictly between -0.4 and 0.4; input that would
				// reach a limit is undone, so the view stops there and can still turn back.
				Vector3 angoliPrima = transform.localEulerAngles;
				float rotationYPrima = rotationY;
					{
						rotationX = transform.localEulerAngles.y + CrossPlatformInputManager.GetAxis("Mouse X") * sensitivityX;

						rotationY += CrossPlatformInputManager.GetAxis("Mouse Y") * sensitivityY;
						rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

						transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
					}
				if (transform.rotation.y >= 0.4f || transform.rotation.y <= -0.4f)
				{
					transform.localEulerAngles = angoliPrima;
					rotationY = rotationYPrima;
				}
			}
		}
		else if (axes == RotationAxes.MouseX)
		{
			transform.Rotate(0, CrossPlatformInputManager.GetAxis("Mouse X") * sensitivityX, 0);
		}

		else
		{
			rotationY += CrossPlatformInputManager.GetAxis("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

			transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
		}
	}
	void Start()
	{


		// This keeps physics from rotating the body against the look rotation.
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	}
}
