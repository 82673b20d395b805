using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Orbits the camera around the target at a fixed distance, turning only while the user drags.
/// </summary>
public class MouseOrbitScript : MonoBehaviour
{
	//the game object we are going to orbit around
	public Transform target;

	//keep track of camera rotation
	private float x = 0.0f;
	private float y = 0.0f;
	//how far back our camera is
	public float distance = 10.0f;
	//keep track of our cam component
	private Camera cam;
	private Event mouseEvent;

	//to smooth camera transitions
	public float lerpSpeed = 15.0f;
	//keeping track of user drag event
	public bool isDrag;
	public Quaternion rotation;
	public Vector3 position;
	//speeds and value clamping
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;

	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;

	void Start ()
	{
		//grab our original rotation angles
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		//response to user drag
		HandleDragEvent ();
		//grab our camera
		cam = GetComponent<Camera> ();

		if (GetComponent<Rigidbody> ()) {
			//freeze rigid body rotation
			GetComponent<Rigidbody> ().freezeRotation = true;
		}

		Time.timeScale = 1;
	}

	void Update ()
	{
		//if user is dragging
		if (isDrag) {
			//get mouse axes
			x += Input.GetAxis ("Mouse X") * xSpeed * 0.02f;
			y -= Input.GetAxis ("Mouse Y") * ySpeed * 0.02f;
			//clamp the vertical y so we can't look too high or low
			y = ClampAngle (y, yMinLimit, yMaxLimit);
			//calculate our rotations and position
			rotation = Quaternion.Euler (y, x, 0);
			// Places the camera distance units behind the target along the current rotation.
			position = rotation * new Vector3 (0.0f, 0.0f, -distance) + target.position;

			//apply values to transform
			transform.rotation = Quaternion.Lerp (transform.rotation, rotation, lerpSpeed * Time.deltaTime);
			// Lerp with lerpSpeed * deltaTime eases toward the goal; at 60 fps each frame moves a
			// quarter of the remaining gap.
			transform.position = Vector3.Lerp (transform.position, position, lerpSpeed * Time.deltaTime);
		} else {
			// Without a drag the angles stay put, but the camera keeps following the target.
			//clamp the vertical y so we can't look too high or low
			y = ClampAngle (y, yMinLimit, yMaxLimit);
			//calculate our rotations and position
			rotation = Quaternion.Euler (y, x, 0);
			position = rotation * new Vector3 (0.0f, 0.0f, -distance) + target.position;

			//apply values to transform
			transform.rotation = Quaternion.Lerp (transform.rotation, rotation, lerpSpeed * Time.deltaTime);
			transform.position = Vector3.Lerp (transform.position, position, lerpSpeed * Time.deltaTime);
		}
	}

	//ensures we don't go off into oblivion
	float ClampAngle (float angle, float min, float max)
	{
		// Brings angles back into the -360 to 360 range before clamping, so a full turn of x or y
		// is not clamped as a huge value.
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}

	//wires up the eventtriggers to detect user draaging behavior
	//subscribes to respective events on mousedrag and disables on dragend
	public void HandleDragEvent ()
	{
		// Uses the first EventTrigger in the scene; with none present, events is null and the Add
		// calls throw.
		EventTrigger events = FindObjectOfType<EventTrigger> ();
		EventTrigger.Entry dragev = new EventTrigger.Entry ();
		EventTrigger.Entry dragendev = new EventTrigger.Entry ();
		dragev.eventID = EventTriggerType.Drag;
		dragendev.eventID = EventTriggerType.EndDrag;
		dragev.callback.AddListener ((data) => { OnPointerDrag ((PointerEventData)data); });
		dragendev.callback.AddListener ((data) => { OnEndDrag ((PointerEventData)data); });
		events.triggers.Add (dragev);
		events.triggers.Add (dragendev);
	}

	//sets drag flag=true
	public void OnPointerDrag (PointerEventData eventData)
	{
		Debug.Log ("Drag");
		isDrag = true;
	}

	//sets drag flag=false
	public void OnEndDrag (PointerEventData eventData)
	{

		isDrag = false;
	}
}
