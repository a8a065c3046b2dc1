/*
 * Declares ProductLevelService in ClsService with no members yet.
 */
namespace ClsService
{
    public class ProductLevelService
    {
    }
}
