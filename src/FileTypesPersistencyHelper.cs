/*
 * Loads the stored file-types profiles into the model once, during construction, and writes the
 * model's profiles back each time the owner reports a change. Both directions carry the profile
 * list inside a structured message: the persistency object fills the message on read and consumes
 * it on write.
 */
using FileServerFrontEnd.Model;
using SharedCS;
using SharedCS.FileTypes;
using SharedCS.Settings;
using System.Linq;

namespace FileServerFrontEnd
{
    class FileTypesPersistencyHelper
    {
        IPersistFileTypesProfiles _fileTypesPersistency;
        IFileTypes _fileTypesModel;

        public FileTypesPersistencyHelper(IFileTypes model, IPersistFileTypesProfiles persistency)
        {
            _fileTypesModel = model;
            _fileTypesPersistency = persistency;

            // Do one-time restore from persistency
            var fileTypeProfilesMsg = new StructuredMessage<PersistProfiles<FileTypesPersistencyProfile>>();
            _fileTypesPersistency.GetFileTypesProfiles(fileTypeProfilesMsg);
            // When the store returns no data, the model keeps the profiles it already had.
            if(null != fileTypeProfilesMsg.GetData())
            {
                _fileTypesModel.RestoreFromPersistency(fileTypeProfilesMsg.GetData().Profiles);
            }
        }

        public void OnFileTypesChangeRequiringPersistencyUpdate()
        {
            // Update persistency
            var fileTypeProfilesMsg = new StructuredMessage<PersistProfiles<FileTypesPersistencyProfile>>(_fileTypesModel.GetFileTypesProfilesForPersistency());
            _fileTypesPersistency.SetFileTypesProfiles(fileTypeProfilesMsg);
        }

    }
}
