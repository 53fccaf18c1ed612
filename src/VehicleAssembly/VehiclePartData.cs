namespace VehicleAssembly
{
    public class VehiclePartData
    {
    }
}
