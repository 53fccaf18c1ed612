/*
 * Holds the test world's vehicle pivot transform, assigned in the Inspector.
 */
using UnityEngine;

namespace Mechanic
{
    public class TestWorldConfig : MonoBehaviour
    {
        public Transform vehiclePivot;
    }
}
