/*
 * Per-garage scene settings: a vehicle pivot transform, a default distance and the garage camera
 * configuration. The first two are serialized privately and exposed read-only.
 */
using GarageCamera;
using UnityEngine;

namespace Mechanic
{
    public class GarageConfig : MonoBehaviour
    {
        [SerializeField]
        private Transform vehiclePivot;

        [SerializeField]
        private float defaultDistance;

        public GarageCameraConfig cameraConfig;
        public Transform VehiclePivot
        {
            get
            {
                return vehiclePivot;
            }
        }

        public float DefaultDistance
        {
            get
            {
                return defaultDistance;
            }
        }
    }
}
