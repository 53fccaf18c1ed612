/*
 * Declares GarageCameraConfig, a plain class with no members.
 */
namespace GarageCamera
{
    public class GarageCameraConfig
    {
    }
}
