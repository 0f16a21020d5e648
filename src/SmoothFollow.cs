using UnityEngine;


public class SmoothFollow : MonoBehaviour
{

		[SerializeField]
	private Transform target;
		[SerializeField]
	private float rotationDamping;
		[SerializeField]
	private float heightDamping;
    [SerializeField]
    private float distance = 10.0f;
    [SerializeField]
    private float height = 0.91f;

    int count = -1;

	void OnEnable()
	{
		// An object named CameraTarget must exist whenever this component is enabled.
		target = GameObject.Find("CameraTarget").transform;
	}
	void LateUpdate()
	{
		//Early out if we don't have a target
		if (!target)
			return;

		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// Damping is scaled by deltaTime*10. A damping of 0.1 at 60 fps closes about 1/60 of the
		// remaining gap each frame.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime * 10);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping*Time.deltaTime*10);

		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target

		transform.position = target.position;
		// Only yaw is followed. The camera sits distance behind the target on the x-z plane, and
		// height is applied separately.
		transform.position -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

		// Always look at the target	
		transform.LookAt(target);
	}
}
