/*
 * Moves file types profiles through an IStructuredMessage given to both calls.
 */
using SharedCS;

namespace FileServerFrontEnd.Model
{
    public interface IPersistFileTypesProfiles
    {
        void GetFileTypesProfiles(IStructuredMessage filetypesData);

        void SetFileTypesProfiles(IStructuredMessage filetypesData);
    }
}
