using UnityEngine;

public class UpDownMove : MonoBehaviour
{
	bool right;
	bool left = true;
	int case1 = 1;

    // Use this for initialization
    void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// Moves up at 20 units per second for 5 seconds, then down for 5. case1 makes each Invoke
		// be scheduled only once per phase.
		if (left == true)
		{
			transform.Translate(Vector3.up * 20 * Time.deltaTime);
			if (case1 == 1)
			{
				case1 = 2;
				Invoke("left1", 5f);
			}
		}
		if (right == true)
		{
			transform.Translate(Vector3.down * 20 * Time.deltaTime);
			if (case1 == 2)
			{
				case1 = 1;
				Invoke("right1", 5f);
			}
		}
	}
	void left1()
	{
		left = false;
		right = true;
	}
	void right1()
	{
		left = true;
		right = false;
	}
}
