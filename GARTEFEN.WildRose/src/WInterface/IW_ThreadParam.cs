/*
 * Contract for thread parameters; WC_ParameterizedThread runs on the copy that Clone returns.
 */
namespace GARTEFEN.WildRose.WInterface
{
    public interface IW_ThreadParam
    {
        IW_ThreadParam Clone();
    }
}
