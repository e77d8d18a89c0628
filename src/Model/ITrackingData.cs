/*
 * Tracking data access: clear named groups, or read data into a message.
 */
using SharedCS;
using System.Collections.Generic;

namespace FileServerFrontEnd.Model
{
    internal interface ITrackingData
    {
        void CleanTrackingData(List<string> trackingGroupsToClear);

        void GetTrackingData(IStructuredMessage trackingData);
    }
}
