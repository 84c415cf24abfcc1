/*
 * Declares two ways to show a string message.
 */
namespace BelsaNor.Interface
{
    public interface IToastMessage
    {
        void ShowMessage(string message);
        void ShowMessageShort(string message);
    }
}
