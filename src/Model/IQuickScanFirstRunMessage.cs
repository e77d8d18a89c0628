/*
 * Stores and reads whether the quick-scan prompt has already been shown.
 */
namespace FileServerFrontEnd.Model
{
    public interface IQuickScanFirstRunMessage
    {
        void SetQuickScanMessageShown(bool quickScanMessageShown);
        bool GetQuickScanMessageShown();
    }
}
