/*
 * Declares ClsMenuGroupModel in ClsModel with no members yet.
 */
namespace ClsModel
{
    public class ClsMenuGroupModel
    {
    }
}
