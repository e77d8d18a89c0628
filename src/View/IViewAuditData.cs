using System.Security.Cryptography;

namespace FileServerFrontEnd.View
{
    /// <summary>
    /// The interface a controller uses to communicate with the view.
    /// </summary>
    internal interface IViewAuditData
    {
        /// <summary>
        /// DisplayView takes no arguments, so set the path here before calling it.
        /// </summary>
        string DatabasePath { get; set; }

        void DisplayView();
    }
}
