/*
 * Declares MenuGroupService in ClsService with no members yet.
 */
namespace ClsService
{
    public class MenuGroupService
    {
    }
}
