using UnityEngine;

/// <summary>
/// Moves the player forward each call and drops trail points on a fixed timer, so trail density
/// follows lineUpdateFrequency rather than frame rate.
/// </summary>
public class PlayerMotor : MonoBehaviour
{
	
	public float speed; //movement speed forward
	public float maxDegreesDelta; //max rotation change in seconds
	public int lineUpdateFrequency = 10; //how many time per second the line will update (higher value may cause performance drops)
	public bool canMove;
	public GameObject directionIndicator;
	GameObject _dirIndicator;
	public float directionIndicatorDistance;
	public GameObject lineManagerPrefab; //linemanager of this player
	[HideInInspector] public PlayerLineManager lineManager;
	public float lineWidth;

	public PlayerManager playerManager;

	Vector3 direction;
	
	void Start()
	{
		playerManager = GetComponent<PlayerManager>();
		CreateNewLine();

		if(_dirIndicator == null)
		{
			_dirIndicator = Instantiate(directionIndicator, transform.position, transform.rotation);
			_dirIndicator.transform.SetParent(this.transform);
		}

		// With lineUpdateFrequency at 10, a point is added every 0.1 seconds; a value of zero
		// would divide by zero here.
		InvokeRepeating("UpdateLine", 1f / lineUpdateFrequency, 1f / lineUpdateFrequency);
	}

	void OnEnable()
	{
		// playerManager is set by Start, so the first enable before Start skips this block unless
		// the inspector set it.
		if(playerManager != null && playerManager.ID > 0)
		{
			CreateNewLine();
			transform.rotation = Quaternion.identity;
		}
	}

	//Input is a value between -1 and 1
	public void UpdatePosition(float input)
	{
		// Dead zone: inputs with magnitude under 0.1 count as zero, so a resting stick does not
		// drift the heading.
		if(Mathf.Abs(input) < 0.1f)
		{
			input = 0;
		}

		if(_dirIndicator)
		{
			_dirIndicator.transform.position = transform.position + transform.right * input * directionIndicatorDistance;
		}

		if(canMove)
		{
			// Positive input turns clockwise; with maxDegreesDelta 180 and full input the player
			// turns 180 degrees per second.
			transform.Rotate(Vector3.forward, -input * maxDegreesDelta * Time.deltaTime);
			transform.position += transform.up * speed * Time.deltaTime;
		}
	}

	//this method gets invoked repeatedly
	void UpdateLine()
	{
		if(canMove)
		{
			lineManager.CreatePoint(transform, lineWidth);
		}
	}

	public void CreateNewLine()
	{
		GameObject go = Instantiate(lineManagerPrefab);

		lineManager = go.GetComponent<PlayerLineManager>();
		lineManager.color = playerManager.color;
	}
}
