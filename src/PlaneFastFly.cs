using UnityEngine;

public class PlaneFastFly : MonoBehaviour {

    bool forword = true;
    bool back0;
    bool fastforword;

    int count;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update () {

        // Invoke is called on every frame the flag stays set, so several half-second calls can be
        // queued before the first one flips it.
        if (count < 7)
        {
	        if (forword)
	        {
	            Invoke("forword1", 0.5f);
	        }
	        if (back0)
	        {
	            Invoke("back1", 0.5f);
	        }
        }
        // After seven back steps, only the faster forward moves at 100 times deltaTime remain.
        if(count >= 7 && fastforword)
        {
            Invoke("fast", 0.5f);
        }
    }

    void forword1()
    {
        transform.Translate(Vector3.forward * 20 * Time.deltaTime);
        forword = false;
        back0 = true;
        fastforword = true;
    }
    void back1()
    {
        transform.Translate(Vector3.back * 20 * Time.deltaTime);
        count = count + 1;
        back0 = false;
        forword = true;
        fastforword = true;
    }
    void fast()
    {
        transform.Translate(Vector3.forward * 100 * Time.deltaTime);
        fastforword = false;
    }
}
