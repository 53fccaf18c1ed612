/*
 * A MonoBehaviour that holds only a public array of Tool entries.
 */
using UnityEngine;

namespace Mechanic
{
    public class UpgradesConfig : MonoBehaviour
    {
        public Tool[] Tools;
    }
}
