/*
 * Declares RepairVehicleScene, a plain class with no members.
 */
namespace Mechanic
{
    public class RepairVehicleScene
    {
    }
}
