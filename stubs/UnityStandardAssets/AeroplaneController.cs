// Stand-in for the engine's standard-assets aeroplane controller: no flight model. The plane's
// speed and throttle are set by whoever plays the engine's part (the example, the tests);
// Immobilize stops the plane.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Aeroplane
{
    public class AeroplaneController : MonoBehaviour
    {
        public static AeroplaneController instance;
        public float ForwardSpeed;
        public float Throttle;

        void Awake()
        {
            instance = this;
        }

        public void Immobilize()
        {
            Throttle = 0;
            ForwardSpeed = 0;
        }
    }
}
