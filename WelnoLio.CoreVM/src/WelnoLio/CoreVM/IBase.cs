/*
 * Interface requiring two descriptive index strings from every record type.
 */
namespace WelnoLio.CoreVM
{
    public interface IBase
    {
        string GetIdxName();
        string GetIdxParent();
    }
}
