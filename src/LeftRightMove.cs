/*
 * Moves the object back and forth along its local forward axis at 20 units per second, switching
 * direction every five seconds through two invoked methods.
 */
using UnityEngine;

public class LeftRightMove : MonoBehaviour {

    bool right;
    bool left = true;
    int case1 = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (left)
        {
            transform.Translate(Vector3.forward * 20 * Time.deltaTime);
            // case1 alternates between 1 and 2, so each phase queues exactly one switch; without
            // it every frame would queue another Invoke.
            if (case1 == 1)
            {
                case1 = 2;
                Invoke("left1", 5f);
            }

        }
        if (right)
        {
            transform.Translate(Vector3.back * 20 * Time.deltaTime);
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
