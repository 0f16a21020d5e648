using UnityEngine;

public class PlaneFastFly : MonoBehaviour {

    bool forword = true;
    bool back;
    bool fastforword;

    int count;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update () {

        // Each flag is cleared as its half-second call is queued, so one call is queued per step.
        if (count < 7)
        {
	        if (forword)
	        {
	            forword = false;
	            Invoke("forword1", 0.5f);
	        }
	        if (back)
	        {
	            back = false;
	            Invoke("back1", 0.5f);
	        }
        }
        // After seven back steps, one faster forward move at 100 times deltaTime remains.
        if(count >= 7 && fastforword)
        {
            fastforword = false;
            Invoke("fast", 0.5f);
        }
    }

    void forword1()
    {
        transform.Translate(Vector3.forward * 20 * Time.deltaTime);
        forword = false;
        back = true;
        fastforword = true;
    }
    void back1()
    {
        transform.Translate(Vector3.back * 20 * Time.deltaTime);
        count = count + 1;
        back = false;
        forword = true;
        fastforword = true;
    }
    void fast()
    {
        transform.Translate(Vector3.forward * 100 * Time.deltaTime);
        fastforword = false;
    }
}
