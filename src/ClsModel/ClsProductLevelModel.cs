/*
 * Declares ClsProductLevelModel in ClsModel with no members yet.
 */
namespace ClsModel
{
    public class ClsProductLevelModel
    {
    }
}
