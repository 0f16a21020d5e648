/*
 * Moves the object up at 20 units per second for five seconds, then down for five, repeating;
 * case1 makes each phase schedule its switch only once, not every frame.
 */
using UnityEngine;

public class UpDownMove : MonoBehaviour
{
	bool down;
	bool up = true;
	int case1 = 1;

    // Use this for initialization
    void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		if (up == true)
		{
			transform.Translate(Vector3.up * 20 * Time.deltaTime);
			if (case1 == 1)
			{
				case1 = 2;
				Invoke("up1", 5f);
			}
		}
		if (down == true)
		{
			transform.Translate(Vector3.down * 20 * Time.deltaTime);
			if (case1 == 2)
			{
				case1 = 1;
				Invoke("down1", 5f);
			}
		}
	}
	void up1()
	{
		up = false;
		down = true;
	}
	void down1()
	{
		up = true;
		down = false;
	}
}
