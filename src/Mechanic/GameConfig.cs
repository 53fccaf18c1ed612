using UnityEngine;

namespace Mechanic
{
    /// <summary>
    /// The game's settings in MainScene: the garages, and below it the upgrades.
    /// </summary>
    public class GameConfig : MonoBehaviour
    {
        public GarageConfig[] garageDetails;
    }
}
