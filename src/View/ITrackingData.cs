/*
 * Tracking data view: show it, load per-group totals, and toggle the clear button.
 */
using SharedCS.Settings;
using System.Collections.Generic;

namespace FileServerFrontEnd.View
{
    internal interface ITrackingData
    {
        void DisplayView();

        void SetTrackingData(Dictionary<string, ulong> data, bool checkAll = false);
        
        void SetClearDataButtonEnabled(bool state);
    }
}
