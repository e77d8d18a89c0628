/*
 * Shows a dialog with the database path, which is read from the service status model each time the
 * dialog opens.
 */
using FileServerFrontEnd.View;
using FileServerFrontEnd.Model;

namespace FileServerFrontEnd.Presenter
{
    class ViewAuditData
    {
        private Model.IServiceStatus model;
        private readonly IViewAuditData view;

        public ViewAuditData(IViewAuditData view, Model.IServiceStatus model)
        {
            this.view = view;
            this.model = model;
        }

        public void OnShowDialog()
        {
            view.DatabasePath = model.GetDatabasePath();
            view.DisplayView();
        }
    }
}
