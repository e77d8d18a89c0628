/*
 * Shows tracked-data counts per group and lets the user clear selected groups. The counts are
 * cached in a dictionary keyed by group name. OnShowDialog fills the cache before showing the
 * view, and OnCleanTrackingData clears groups through the model and then reloads the cache.
 * OnGroupSelectionChanged reads the cache, so it relies on an earlier refresh.
 */
using System.Collections.Generic;
using System.Linq;
using SharedCS;
using FileServerFrontEnd.View;
using FileServerFrontEnd.Model;

namespace FileServerFrontEnd.Presenter
{
    class TrackingData
    {
        private FileServerFrontEnd.View.ITrackingData _view;
        private FileServerFrontEnd.Model.ITrackingData _model;
        private Dictionary<string, ulong> _trackingData;
        
        public TrackingData(FileServerFrontEnd.View.ITrackingData view, FileServerFrontEnd.Model.ITrackingData model)
        {
            _view = view;
            _model = model;
        }
        public void OnShowDialog()
        {
            RefreshTrackingDataCache();
            SetTrackingData(checkAll: true);
            _view.DisplayView();
        }

        public void RefreshTrackingDataCache()
        {
            var msgHeader = new StructuredMessage<Dictionary<string, ulong>>();

            _model.GetTrackingData(msgHeader);

            // When the model returns no data, the earlier cache is kept. Before any successful
            // load, it stays null.
            if (msgHeader.GetData() != null)
            {
                _trackingData = msgHeader.GetData();
            }
        }

        public void OnCleanTrackingData(List<string> trackingGroups)
        {
            _model.CleanTrackingData(trackingGroups);
            RefreshTrackingDataCache();
            SetTrackingData();
        }

            public void OnGroupSelectionChanged(List<string> trackingGroups)
        {
            // With counts {A:0, B:5}, selecting only A disables the clear button, and selecting A
            // and B enables it. All returns true for an empty selection, so that also disables the
            // button. A name missing from the cache throws KeyNotFoundException.
            bool disableClearButton = trackingGroups.All(groupName => _trackingData[groupName] == 0);
            _view.SetClearDataButtonEnabled(!disableClearButton);
        }

        private void SetTrackingData(bool checkAll = false)
        {
            _view.SetTrackingData(_trackingData, checkAll);
        }
    }
}
