using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.View;
using SharedCS;
using SharedCS.FileTypes;
using Xunit;

namespace FileServerFrontEnd.Tests
{
    public class FileTypesProfileTests
    {
        // A new file-types profile goes to the service with the types and options the user chose.
        [Fact]
        public void NewFileTypesProfileIsSentWithTheUsersChoice()
        {
            var service = new CapturingFileTypesPersistency();
            var view = new FakeFileTypesView();
            var presenter = NewPresenter(service, view,
                new FileTypeCategoryItem("PDF", FileTypeCategory.PDF, false),
                new FileTypeCategoryItem("Word", FileTypeCategory.WORD, true));

            view.OnShow = () =>
            {
                presenter.OnTreeCheckboxStateChange(new ExtensionType(FileTypeCategory.PDF), false);
                view.ExcludeReadOnlyFiles = true;
                view.ProfileName = "No PDF"; presenter.OnFileTypesViewProfileNameChanged();
                presenter.OKButtonHandler();
            };
            presenter.OnShowDialog("", false);

            Assert.False(view.Categories[0].Checked);
            var sent = ((StructuredMessage<PersistProfiles<FileTypesPersistencyProfile>>)service.Sent).GetData().Profiles.Single();
            Assert.Equal("No PDF", sent.Name);
            Assert.Equal("False", sent.IncludeReadOnly);
            Assert.DoesNotContain("pdf", sent.ExtensionTypes);
            Assert.Contains("docx", sent.ExtensionTypes);
        }

        // PNG and "Limit files by date" are kept in the profile, and shown again when it is opened.
        [Fact]
        public void PngAndDateLimitAreSavedAndShownAgain()
        {
            var service = new CapturingFileTypesPersistency();
            var view = new FakeFileTypesView();
            var presenter = NewPresenter(service, view, new FileTypeCategoryItem("PNG", FileTypeCategory.PNG, false));
            FileTypesPersistencyProfile Sent(string name) =>
                ((StructuredMessage<PersistProfiles<FileTypesPersistencyProfile>>)service.Sent).GetData().Profiles.Single(p => p.Name == name);

            view.OnShow = () =>
            {
                presenter.OnTreeCheckboxStateChange(new ExtensionType(FileTypeCategory.PNG), true);
                view.ImgOptOlderThan = 30; view.LimitFilesByDate = true; presenter.OnImgOptOlderThanCheckChanged();
                view.ProfileName = "Images"; presenter.OnFileTypesViewProfileNameChanged();
                presenter.OKButtonHandler();
            };
            presenter.OnShowDialog("", false);
            Assert.Contains("png", Sent("Images").ExtensionTypes);
            Assert.Equal("30", Sent("Images").ImgOptOlderThan);

            view.LimitFilesByDate = false; view.ImgOptOlderThan = 1;
            view.OnShow = () => { };
            presenter.OnShowDialog("Images", false);
            Assert.True(view.Categories[0].Checked);
            Assert.True(view.LimitFilesByDate);
            Assert.Equal(30, view.ImgOptOlderThan);

            view.OnShow = () =>
            {
                view.LimitFilesByDate = false; presenter.OnImgOptOlderThanCheckChanged();
                view.ProfileName = "No limit"; presenter.OnFileTypesViewProfileNameChanged();
                presenter.OKButtonHandler();
            };
            presenter.OnShowDialog("", false);
            Assert.Equal("0", Sent("No limit").ImgOptOlderThan);
            view.LimitFilesByDate = true;
            view.OnShow = () => { };
            presenter.OnShowDialog("No limit", false);
            Assert.False(view.LimitFilesByDate);
        }

        // The file-types dialog is shared: its Cancel reaches the subscribers of the delegate that showed it.
        [Fact]
        public void CancelReachesTheDelegateThatShowedTheDialog()
        {
            using (var dialog = new FileTypesDlg(ResourceAccessor.Accessor))
            {
                var model = new FileTypesModel();
                var categories = new List<FileTypeCategoryItem> { new FileTypeCategoryItem("PDF", FileTypeCategory.PDF, false) };
                var first = new FileTypesMVPDelegate(dialog, model, categories);
                var second = new FileTypesMVPDelegate(dialog, model, categories);
                var cancelled = new List<FileTypesMVPDelegate>();
                first.FileTypesDialogCancelled += () => cancelled.Add(first);
                second.FileTypesDialogCancelled += () => cancelled.Add(second);
                dialog.VisibleChanged += (s, e) => { if (dialog.Visible) dialog.BeginInvoke(new System.Action(dialog.CancelButton.PerformClick)); };

                first.OnShowDialog("");
                second.OnShowDialog("");

                Assert.Equal(new[] { first, second }, cancelled);
            }
        }

        // The dialog's presenter over a model whose saved profiles go to the service, as Program joins them.
        private static Presenter.DetailedFileTypes NewPresenter(CapturingFileTypesPersistency service, FakeFileTypesView view, params FileTypeCategoryItem[] categories)
        {
            var model = new FileTypesModel();
            var helper = new FileTypesPersistencyHelper(model, service);
            model.FileTypesProfilesChanged += helper.OnFileTypesChangeRequiringPersistencyUpdate;
            var presenter = new Presenter.DetailedFileTypes(view, model, categories.ToList());
            presenter.SetUpTrees();
            return presenter;
        }

        private class CapturingFileTypesPersistency : IPersistFileTypesProfiles
        {
            public IStructuredMessage Sent;
            public void GetFileTypesProfiles(IStructuredMessage filetypesData) { }
            public void SetFileTypesProfiles(IStructuredMessage filetypesData) { Sent = filetypesData; }
        }

        private class FakeFileTypesView : IDetailedFileTypes
        {
            public System.Action OnShow;
            public TreeList Tree = new TreeList();
            public List<TreeListNode> Categories = new List<TreeListNode>();
            public void ShowFileTypesDlg(string profileName) { OnShow(); }
            public string ProfileName { get; set; }
            public bool OkEnabled { get; set; }
            public TreeListNode CreateCategory(string categoryName, object data)
            {
                Categories.Add(Tree.AppendNode(new object[] { categoryName }, null, data));
                return Categories.Last();
            }
            public void AddExtension(TreeListNode parent, string name, object data) { Tree.AppendNode(new object[] { name }, parent, data); }
            public void SetControlsInitialEnableStates(bool isDefaultProfileSelected) { }
            public void DisplayWarning(string warning) { }
            public bool ExcludeFilesInZip { get; set; }
            public bool ExcludeReadOnlyFiles { get; set; }
            public bool ExcludeFilesModified { get; set; }
            public bool LimitFilesByDate { get; set; }
            public int ImgOptOlderThan { get; set; }
            public bool ImgOptOlderThanEnabled { get; set; }
            public int SpinImageExcludeDaysMin { get; set; }
            public int SpinImageExcludeDaysMax { get; set; }
        }
    }
}
