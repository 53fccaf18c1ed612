/*
 * Declares Job, a plain class with no members.
 */
namespace Mechanic
{
    public class Job
    {
    }
}
