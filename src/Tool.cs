/// <summary>
/// A tool of the garage's upgrades.
/// </summary>
public class Tool
{
}
