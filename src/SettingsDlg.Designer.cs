namespace FileServerFrontEnd
{
    partial class SettingsDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsDlg));
            this.settingsOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.settingsCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPDFOptimization = new DevExpress.XtraTab.XtraTabPage();
            this.chkSubsetFonts = new DevExpress.XtraEditors.CheckEdit();
            this.chkAllowJPEGPDF = new DevExpress.XtraEditors.CheckEdit();
            this.hyperLinkEdit2 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.chkDeletePrivate = new DevExpress.XtraEditors.CheckEdit();
            this.comboPDFRes = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinJPEGQualityPDF = new DevExpress.XtraEditors.SpinEdit();
            this.chkResizePDF = new DevExpress.XtraEditors.CheckEdit();
            this.lblJPEGQualityPDF = new DevExpress.XtraEditors.LabelControl();
            this.tabPPTOptimization = new DevExpress.XtraTab.XtraTabPage();
            this.chkAllowQuantPowerPoint = new DevExpress.XtraEditors.CheckEdit();
            this.chkAllowJPEGPowerPoint = new DevExpress.XtraEditors.CheckEdit();
            this.hyperLinkEdit3 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.chkOptImagesOnSlideMasters = new DevExpress.XtraEditors.CheckEdit();
            this.chkFlattenEmbeddedPowerPoint = new DevExpress.XtraEditors.CheckEdit();
            this.chkDiscardCroppedImagePowerPoint = new DevExpress.XtraEditors.CheckEdit();
            this.comboPowerPointRes = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinJPEGQualityPowerPoint = new DevExpress.XtraEditors.SpinEdit();
            this.chkResizePowerPoint = new DevExpress.XtraEditors.CheckEdit();
            this.lblJPEGQualityPowerPoint = new DevExpress.XtraEditors.LabelControl();
            this.tabWordOptimization = new DevExpress.XtraTab.XtraTabPage();
            this.chkAllowQuantWord = new DevExpress.XtraEditors.CheckEdit();
            this.chkAllowJPEGWord = new DevExpress.XtraEditors.CheckEdit();
            this.hyperLinkEdit4 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.chkFlattenEmbeddedWord = new DevExpress.XtraEditors.CheckEdit();
            this.chkDiscardCroppedImageWord = new DevExpress.XtraEditors.CheckEdit();
            this.comboWordRes = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinJPEGQualityWord = new DevExpress.XtraEditors.SpinEdit();
            this.chkResizeWord = new DevExpress.XtraEditors.CheckEdit();
            this.lblJPEGQualityWord = new DevExpress.XtraEditors.LabelControl();
            this.chkAllowRemove2007CompatibilityWord = new DevExpress.XtraEditors.CheckEdit();
            this.tabExcelOptimization = new DevExpress.XtraTab.XtraTabPage();
            this.chkAllowQuantExcel = new DevExpress.XtraEditors.CheckEdit();
            this.chkAllowJPEGExcel = new DevExpress.XtraEditors.CheckEdit();
            this.hyperLinkEdit5 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.chkFlattenEmbeddedExcel = new DevExpress.XtraEditors.CheckEdit();
            this.chkDiscardCroppedImageExcel = new DevExpress.XtraEditors.CheckEdit();
            this.comboExcelRes = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinJPEGQualityExcel = new DevExpress.XtraEditors.SpinEdit();
            this.chkResizeExcel = new DevExpress.XtraEditors.CheckEdit();
            this.lblJPEGQualityExcel = new DevExpress.XtraEditors.LabelControl();
            this.chkAllowCleanExcessCellFormattingExcel = new DevExpress.XtraEditors.CheckEdit();
            this.tabJPEGOptimization = new DevExpress.XtraTab.XtraTabPage();
            this.jpegWarningIcon = new DevExpress.XtraEditors.LabelControl();
            this.jpegWarningLabel = new DevExpress.XtraEditors.LabelControl();
            this.hyperLinkEdit6 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.chkRemoveEXIFData = new DevExpress.XtraEditors.CheckEdit();
            this.comboJPEGRes = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinJPEGQualityJPEG = new DevExpress.XtraEditors.SpinEdit();
            this.chkResizeJPEG = new DevExpress.XtraEditors.CheckEdit();
            this.lblJPEGQualityJPEG = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.profileNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.profileNameLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tabPDFOptimization.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSubsetFonts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowJPEGPDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeletePrivate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboPDFRes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinJPEGQualityPDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResizePDF.Properties)).BeginInit();
            this.tabPPTOptimization.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowQuantPowerPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowJPEGPowerPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOptImagesOnSlideMasters.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFlattenEmbeddedPowerPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiscardCroppedImagePowerPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboPowerPointRes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinJPEGQualityPowerPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResizePowerPoint.Properties)).BeginInit();
            this.tabWordOptimization.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowQuantWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowJPEGWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFlattenEmbeddedWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiscardCroppedImageWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboWordRes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinJPEGQualityWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResizeWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowRemove2007CompatibilityWord.Properties)).BeginInit();
            this.tabExcelOptimization.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowQuantExcel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowJPEGExcel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFlattenEmbeddedExcel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiscardCroppedImageExcel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboExcelRes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinJPEGQualityExcel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResizeExcel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowCleanExcessCellFormattingExcel.Properties)).BeginInit();
            this.tabJPEGOptimization.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRemoveEXIFData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboJPEGRes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinJPEGQualityJPEG.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResizeJPEG.Properties)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.profileNameTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // settingsOKButton
            // 
            resources.ApplyResources(this.settingsOKButton, "settingsOKButton");
            this.settingsOKButton.Name = "settingsOKButton";
            this.settingsOKButton.Click += new System.EventHandler(this.btnSettingsOK_Click);
            // 
            // settingsCancelButton
            // 
            this.settingsCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.settingsCancelButton, "settingsCancelButton");
            this.settingsCancelButton.Name = "settingsCancelButton";
            this.settingsCancelButton.Click += new System.EventHandler(this.btnSettingsCancel_Click);
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tabPDFOptimization;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPDFOptimization,
            this.tabPPTOptimization,
            this.tabWordOptimization,
            this.tabExcelOptimization,
            this.tabJPEGOptimization});
            // 
            // tabPDFOptimization
            // 
            this.tabPDFOptimization.Controls.Add(this.chkSubsetFonts);
            this.tabPDFOptimization.Controls.Add(this.chkAllowJPEGPDF);
            this.tabPDFOptimization.Controls.Add(this.hyperLinkEdit2);
            this.tabPDFOptimization.Controls.Add(this.chkDeletePrivate);
            this.tabPDFOptimization.Controls.Add(this.comboPDFRes);
            this.tabPDFOptimization.Controls.Add(this.spinJPEGQualityPDF);
            this.tabPDFOptimization.Controls.Add(this.chkResizePDF);
            this.tabPDFOptimization.Controls.Add(this.lblJPEGQualityPDF);
            this.tabPDFOptimization.Name = "tabPDFOptimization";
            resources.ApplyResources(this.tabPDFOptimization, "tabPDFOptimization");
            // 
            // chkSubsetFonts
            // 
            resources.ApplyResources(this.chkSubsetFonts, "chkSubsetFonts");
            this.chkSubsetFonts.Name = "chkSubsetFonts";
            this.chkSubsetFonts.Properties.Caption = resources.GetString("chkSubsetFonts.Properties.Caption");
            this.chkSubsetFonts.CheckedChanged += new System.EventHandler(this.chkSubsetFonts_CheckedChanged);
            // 
            // chkAllowJPEGPDF
            // 
            resources.ApplyResources(this.chkAllowJPEGPDF, "chkAllowJPEGPDF");
            this.chkAllowJPEGPDF.Name = "chkAllowJPEGPDF";
            this.chkAllowJPEGPDF.Properties.Caption = resources.GetString("chkAllowJPEGPDF.Properties.Caption");
            this.chkAllowJPEGPDF.CheckedChanged += new System.EventHandler(this.chkAllowJPEGPDF_CheckedChanged);
            // 
            // hyperLinkEdit2
            // 
            resources.ApplyResources(this.hyperLinkEdit2, "hyperLinkEdit2");
            this.hyperLinkEdit2.Name = "hyperLinkEdit2";
            this.hyperLinkEdit2.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hyperLinkEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkEdit2.Properties.Mask.EditMask = resources.GetString("hyperLinkEdit2.Properties.Mask.EditMask");
            this.hyperLinkEdit2.Properties.NullValuePrompt = resources.GetString("hyperLinkEdit2.Properties.NullValuePrompt");
            this.hyperLinkEdit2.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEdit1_OpenLink);
            // 
            // chkDeletePrivate
            // 
            resources.ApplyResources(this.chkDeletePrivate, "chkDeletePrivate");
            this.chkDeletePrivate.Name = "chkDeletePrivate";
            this.chkDeletePrivate.Properties.Caption = resources.GetString("chkDeletePrivate.Properties.Caption");
            this.chkDeletePrivate.CheckedChanged += new System.EventHandler(this.chkDeletePrivate_CheckedChanged);
            // 
            // comboPDFRes
            // 
            resources.ApplyResources(this.comboPDFRes, "comboPDFRes");
            this.comboPDFRes.Name = "comboPDFRes";
            this.comboPDFRes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboPDFRes.Properties.Buttons"))))});
            this.comboPDFRes.Properties.NullValuePrompt = resources.GetString("comboPDFRes.Properties.NullValuePrompt");
            this.comboPDFRes.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboPDFRes.SelectedIndexChanged += new System.EventHandler(this.comboPDFRes_SelectedIndexChanged);
            // 
            // spinJPEGQualityPDF
            // 
            resources.ApplyResources(this.spinJPEGQualityPDF, "spinJPEGQualityPDF");
            this.spinJPEGQualityPDF.Name = "spinJPEGQualityPDF";
            this.spinJPEGQualityPDF.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinJPEGQualityPDF.Properties.IsFloatValue = false;
            this.spinJPEGQualityPDF.Properties.Mask.EditMask = resources.GetString("spinJPEGQualityPDF.Properties.Mask.EditMask");
            this.spinJPEGQualityPDF.Properties.NullValuePrompt = resources.GetString("spinJPEGQualityPDF.Properties.NullValuePrompt");
            this.spinJPEGQualityPDF.Properties.UseReadOnlyAppearance = false;
            this.spinJPEGQualityPDF.ValueChanged += new System.EventHandler(this.spinJPEGQualityPDF_EditValueChanged);
            // 
            // chkResizePDF
            // 
            resources.ApplyResources(this.chkResizePDF, "chkResizePDF");
            this.chkResizePDF.Name = "chkResizePDF";
            this.chkResizePDF.Properties.Caption = resources.GetString("chkResizePDF.Properties.Caption");
            this.chkResizePDF.CheckedChanged += new System.EventHandler(this.chkResizePDF_CheckedChanged);
            // 
            // lblJPEGQualityPDF
            // 
            resources.ApplyResources(this.lblJPEGQualityPDF, "lblJPEGQualityPDF");
            this.lblJPEGQualityPDF.Name = "lblJPEGQualityPDF";
            // 
            // tabPPTOptimization
            // 
            this.tabPPTOptimization.Controls.Add(this.chkAllowQuantPowerPoint);
            this.tabPPTOptimization.Controls.Add(this.chkAllowJPEGPowerPoint);
            this.tabPPTOptimization.Controls.Add(this.hyperLinkEdit3);
            this.tabPPTOptimization.Controls.Add(this.chkOptImagesOnSlideMasters);
            this.tabPPTOptimization.Controls.Add(this.chkFlattenEmbeddedPowerPoint);
            this.tabPPTOptimization.Controls.Add(this.chkDiscardCroppedImagePowerPoint);
            this.tabPPTOptimization.Controls.Add(this.comboPowerPointRes);
            this.tabPPTOptimization.Controls.Add(this.spinJPEGQualityPowerPoint);
            this.tabPPTOptimization.Controls.Add(this.chkResizePowerPoint);
            this.tabPPTOptimization.Controls.Add(this.lblJPEGQualityPowerPoint);
            this.tabPPTOptimization.Name = "tabPPTOptimization";
            resources.ApplyResources(this.tabPPTOptimization, "tabPPTOptimization");
            // 
            // chkAllowQuantPowerPoint
            // 
            resources.ApplyResources(this.chkAllowQuantPowerPoint, "chkAllowQuantPowerPoint");
            this.chkAllowQuantPowerPoint.Name = "chkAllowQuantPowerPoint";
            this.chkAllowQuantPowerPoint.Properties.Caption = resources.GetString("chkAllowQuantPowerPoint.Properties.Caption");
            this.chkAllowQuantPowerPoint.CheckedChanged += new System.EventHandler(this.chkAllowQuantPowerPoint_CheckedChanged);
            // 
            // chkAllowJPEGPowerPoint
            // 
            resources.ApplyResources(this.chkAllowJPEGPowerPoint, "chkAllowJPEGPowerPoint");
            this.chkAllowJPEGPowerPoint.Name = "chkAllowJPEGPowerPoint";
            this.chkAllowJPEGPowerPoint.Properties.Caption = resources.GetString("chkAllowJPEGPowerPoint.Properties.Caption");
            this.chkAllowJPEGPowerPoint.CheckedChanged += new System.EventHandler(this.chkAllowJPEGPowerPoint_CheckedChanged);
            // 
            // hyperLinkEdit3
            // 
            resources.ApplyResources(this.hyperLinkEdit3, "hyperLinkEdit3");
            this.hyperLinkEdit3.Name = "hyperLinkEdit3";
            this.hyperLinkEdit3.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hyperLinkEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkEdit3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkEdit3.Properties.Mask.EditMask = resources.GetString("hyperLinkEdit3.Properties.Mask.EditMask");
            this.hyperLinkEdit3.Properties.NullValuePrompt = resources.GetString("hyperLinkEdit3.Properties.NullValuePrompt");
            this.hyperLinkEdit3.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEdit1_OpenLink);
            // 
            // chkOptImagesOnSlideMasters
            // 
            resources.ApplyResources(this.chkOptImagesOnSlideMasters, "chkOptImagesOnSlideMasters");
            this.chkOptImagesOnSlideMasters.Name = "chkOptImagesOnSlideMasters";
            this.chkOptImagesOnSlideMasters.Properties.Caption = resources.GetString("chkOptImagesOnSlideMasters.Properties.Caption");
            this.chkOptImagesOnSlideMasters.CheckedChanged += new System.EventHandler(this.chkOptImagesOnSlideMasters_CheckedChanged);
            // 
            // chkFlattenEmbeddedPowerPoint
            // 
            resources.ApplyResources(this.chkFlattenEmbeddedPowerPoint, "chkFlattenEmbeddedPowerPoint");
            this.chkFlattenEmbeddedPowerPoint.Name = "chkFlattenEmbeddedPowerPoint";
            this.chkFlattenEmbeddedPowerPoint.Properties.Caption = resources.GetString("chkFlattenEmbeddedPowerPoint.Properties.Caption");
            this.chkFlattenEmbeddedPowerPoint.CheckedChanged += new System.EventHandler(this.chkFlattenEmbeddedPowerPoint_CheckedChanged);
            // 
            // chkDiscardCroppedImagePowerPoint
            // 
            resources.ApplyResources(this.chkDiscardCroppedImagePowerPoint, "chkDiscardCroppedImagePowerPoint");
            this.chkDiscardCroppedImagePowerPoint.Name = "chkDiscardCroppedImagePowerPoint";
            this.chkDiscardCroppedImagePowerPoint.Properties.Caption = resources.GetString("chkDiscardCroppedImagePowerPoint.Properties.Caption");
            this.chkDiscardCroppedImagePowerPoint.CheckedChanged += new System.EventHandler(this.chkDiscardCroppedImagePowerPoint_CheckedChanged);
            // 
            // comboPowerPointRes
            // 
            resources.ApplyResources(this.comboPowerPointRes, "comboPowerPointRes");
            this.comboPowerPointRes.Name = "comboPowerPointRes";
            this.comboPowerPointRes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboPowerPointRes.Properties.Buttons"))))});
            this.comboPowerPointRes.Properties.NullValuePrompt = resources.GetString("comboPowerPointRes.Properties.NullValuePrompt");
            this.comboPowerPointRes.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboPowerPointRes.SelectedIndexChanged += new System.EventHandler(this.comboPowerPointRes_SelectedIndexChanged);
            // 
            // spinJPEGQualityPowerPoint
            // 
            resources.ApplyResources(this.spinJPEGQualityPowerPoint, "spinJPEGQualityPowerPoint");
            this.spinJPEGQualityPowerPoint.Name = "spinJPEGQualityPowerPoint";
            this.spinJPEGQualityPowerPoint.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinJPEGQualityPowerPoint.Properties.IsFloatValue = false;
            this.spinJPEGQualityPowerPoint.Properties.Mask.EditMask = resources.GetString("spinJPEGQualityPowerPoint.Properties.Mask.EditMask");
            this.spinJPEGQualityPowerPoint.Properties.NullValuePrompt = resources.GetString("spinJPEGQualityPowerPoint.Properties.NullValuePrompt");
            this.spinJPEGQualityPowerPoint.ValueChanged += new System.EventHandler(this.spinJPEGQualityPowerPoint_ValueChanged);
            // 
            // chkResizePowerPoint
            // 
            resources.ApplyResources(this.chkResizePowerPoint, "chkResizePowerPoint");
            this.chkResizePowerPoint.Name = "chkResizePowerPoint";
            this.chkResizePowerPoint.Properties.Caption = resources.GetString("chkResizePowerPoint.Properties.Caption");
            this.chkResizePowerPoint.CheckedChanged += new System.EventHandler(this.chkResizePowerPoint_CheckedChanged);
            // 
            // lblJPEGQualityPowerPoint
            // 
            resources.ApplyResources(this.lblJPEGQualityPowerPoint, "lblJPEGQualityPowerPoint");
            this.lblJPEGQualityPowerPoint.Name = "lblJPEGQualityPowerPoint";
            // 
            // tabWordOptimization
            // 
            this.tabWordOptimization.Controls.Add(this.chkAllowQuantWord);
            this.tabWordOptimization.Controls.Add(this.chkAllowJPEGWord);
            this.tabWordOptimization.Controls.Add(this.hyperLinkEdit4);
            this.tabWordOptimization.Controls.Add(this.chkFlattenEmbeddedWord);
            this.tabWordOptimization.Controls.Add(this.chkDiscardCroppedImageWord);
            this.tabWordOptimization.Controls.Add(this.comboWordRes);
            this.tabWordOptimization.Controls.Add(this.spinJPEGQualityWord);
            this.tabWordOptimization.Controls.Add(this.chkResizeWord);
            this.tabWordOptimization.Controls.Add(this.lblJPEGQualityWord);
            this.tabWordOptimization.Controls.Add(this.chkAllowRemove2007CompatibilityWord);
            this.tabWordOptimization.Name = "tabWordOptimization";
            resources.ApplyResources(this.tabWordOptimization, "tabWordOptimization");
            // 
            // chkAllowQuantWord
            // 
            resources.ApplyResources(this.chkAllowQuantWord, "chkAllowQuantWord");
            this.chkAllowQuantWord.Name = "chkAllowQuantWord";
            this.chkAllowQuantWord.Properties.Caption = resources.GetString("chkAllowQuantWord.Properties.Caption");
            this.chkAllowQuantWord.CheckedChanged += new System.EventHandler(this.chkAllowQuantWord_CheckedChanged);
            // 
            // chkAllowJPEGWord
            // 
            resources.ApplyResources(this.chkAllowJPEGWord, "chkAllowJPEGWord");
            this.chkAllowJPEGWord.Name = "chkAllowJPEGWord";
            this.chkAllowJPEGWord.Properties.Caption = resources.GetString("chkAllowJPEGWord.Properties.Caption");
            this.chkAllowJPEGWord.CheckedChanged += new System.EventHandler(this.chkAllowJPEGWord_CheckedChanged);
            // 
            // hyperLinkEdit4
            // 
            resources.ApplyResources(this.hyperLinkEdit4, "hyperLinkEdit4");
            this.hyperLinkEdit4.Name = "hyperLinkEdit4";
            this.hyperLinkEdit4.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hyperLinkEdit4.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkEdit4.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkEdit4.Properties.Mask.EditMask = resources.GetString("hyperLinkEdit4.Properties.Mask.EditMask");
            this.hyperLinkEdit4.Properties.NullValuePrompt = resources.GetString("hyperLinkEdit4.Properties.NullValuePrompt");
            this.hyperLinkEdit4.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEdit1_OpenLink);
            // 
            // chkFlattenEmbeddedWord
            // 
            resources.ApplyResources(this.chkFlattenEmbeddedWord, "chkFlattenEmbeddedWord");
            this.chkFlattenEmbeddedWord.Name = "chkFlattenEmbeddedWord";
            this.chkFlattenEmbeddedWord.Properties.Caption = resources.GetString("chkFlattenEmbeddedWord.Properties.Caption");
            this.chkFlattenEmbeddedWord.CheckedChanged += new System.EventHandler(this.chkFlattenEmbeddedWord_CheckedChanged);
            // 
            // chkDiscardCroppedImageWord
            // 
            resources.ApplyResources(this.chkDiscardCroppedImageWord, "chkDiscardCroppedImageWord");
            this.chkDiscardCroppedImageWord.Name = "chkDiscardCroppedImageWord";
            this.chkDiscardCroppedImageWord.Properties.Caption = resources.GetString("chkDiscardCroppedImageWord.Properties.Caption");
            this.chkDiscardCroppedImageWord.CheckedChanged += new System.EventHandler(this.chkDiscardCroppedImageWord_CheckedChanged);
            // 
            // comboWordRes
            // 
            resources.ApplyResources(this.comboWordRes, "comboWordRes");
            this.comboWordRes.Name = "comboWordRes";
            this.comboWordRes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboWordRes.Properties.Buttons"))))});
            this.comboWordRes.Properties.NullValuePrompt = resources.GetString("comboWordRes.Properties.NullValuePrompt");
            this.comboWordRes.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboWordRes.SelectedIndexChanged += new System.EventHandler(this.comboWordRes_SelectedIndexChanged);
            // 
            // spinJPEGQualityWord
            // 
            resources.ApplyResources(this.spinJPEGQualityWord, "spinJPEGQualityWord");
            this.spinJPEGQualityWord.Name = "spinJPEGQualityWord";
            this.spinJPEGQualityWord.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinJPEGQualityWord.Properties.IsFloatValue = false;
            this.spinJPEGQualityWord.Properties.Mask.EditMask = resources.GetString("spinJPEGQualityWord.Properties.Mask.EditMask");
            this.spinJPEGQualityWord.Properties.NullValuePrompt = resources.GetString("spinJPEGQualityWord.Properties.NullValuePrompt");
            this.spinJPEGQualityWord.ValueChanged += new System.EventHandler(this.spinJPEGQualityWord_ValueChanged);
            // 
            // chkResizeWord
            // 
            resources.ApplyResources(this.chkResizeWord, "chkResizeWord");
            this.chkResizeWord.Name = "chkResizeWord";
            this.chkResizeWord.Properties.Caption = resources.GetString("chkResizeWord.Properties.Caption");
            this.chkResizeWord.CheckedChanged += new System.EventHandler(this.chkResizeWord_CheckedChanged);
            // 
            // lblJPEGQualityWord
            // 
            resources.ApplyResources(this.lblJPEGQualityWord, "lblJPEGQualityWord");
            this.lblJPEGQualityWord.Name = "lblJPEGQualityWord";
            // 
            // chkAllowRemove2007CompatibilityWord
            // 
            resources.ApplyResources(this.chkAllowRemove2007CompatibilityWord, "chkAllowRemove2007CompatibilityWord");
            this.chkAllowRemove2007CompatibilityWord.Name = "chkAllowRemove2007CompatibilityWord";
            this.chkAllowRemove2007CompatibilityWord.Properties.Caption = resources.GetString("chkAllowRemove2007CompatibilityWord.Properties.Caption");
            this.chkAllowRemove2007CompatibilityWord.CheckedChanged += new System.EventHandler(this.chkAllowRemove2007CompatibilityWord_CheckedChanged);
            // 
            // tabExcelOptimization
            // 
            this.tabExcelOptimization.Controls.Add(this.chkAllowQuantExcel);
            this.tabExcelOptimization.Controls.Add(this.chkAllowJPEGExcel);
            this.tabExcelOptimization.Controls.Add(this.hyperLinkEdit5);
            this.tabExcelOptimization.Controls.Add(this.chkFlattenEmbeddedExcel);
            this.tabExcelOptimization.Controls.Add(this.chkDiscardCroppedImageExcel);
            this.tabExcelOptimization.Controls.Add(this.comboExcelRes);
            this.tabExcelOptimization.Controls.Add(this.spinJPEGQualityExcel);
            this.tabExcelOptimization.Controls.Add(this.chkResizeExcel);
            this.tabExcelOptimization.Controls.Add(this.lblJPEGQualityExcel);
            this.tabExcelOptimization.Controls.Add(this.chkAllowCleanExcessCellFormattingExcel);
            this.tabExcelOptimization.Name = "tabExcelOptimization";
            resources.ApplyResources(this.tabExcelOptimization, "tabExcelOptimization");
            // 
            // chkAllowQuantExcel
            // 
            resources.ApplyResources(this.chkAllowQuantExcel, "chkAllowQuantExcel");
            this.chkAllowQuantExcel.Name = "chkAllowQuantExcel";
            this.chkAllowQuantExcel.Properties.Caption = resources.GetString("chkAllowQuantExcel.Properties.Caption");
            this.chkAllowQuantExcel.CheckedChanged += new System.EventHandler(this.chkAllowQuantExcel_CheckedChanged);
            // 
            // chkAllowJPEGExcel
            // 
            resources.ApplyResources(this.chkAllowJPEGExcel, "chkAllowJPEGExcel");
            this.chkAllowJPEGExcel.Name = "chkAllowJPEGExcel";
            this.chkAllowJPEGExcel.Properties.Caption = resources.GetString("chkAllowJPEGExcel.Properties.Caption");
            this.chkAllowJPEGExcel.CheckedChanged += new System.EventHandler(this.chkAllowJPEGExcel_CheckedChanged);
            // 
            // hyperLinkEdit5
            // 
            resources.ApplyResources(this.hyperLinkEdit5, "hyperLinkEdit5");
            this.hyperLinkEdit5.Name = "hyperLinkEdit5";
            this.hyperLinkEdit5.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hyperLinkEdit5.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkEdit5.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkEdit5.Properties.Mask.EditMask = resources.GetString("hyperLinkEdit5.Properties.Mask.EditMask");
            this.hyperLinkEdit5.Properties.NullValuePrompt = resources.GetString("hyperLinkEdit5.Properties.NullValuePrompt");
            this.hyperLinkEdit5.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEdit1_OpenLink);
            // 
            // chkFlattenEmbeddedExcel
            // 
            resources.ApplyResources(this.chkFlattenEmbeddedExcel, "chkFlattenEmbeddedExcel");
            this.chkFlattenEmbeddedExcel.Name = "chkFlattenEmbeddedExcel";
            this.chkFlattenEmbeddedExcel.Properties.Caption = resources.GetString("chkFlattenEmbeddedExcel.Properties.Caption");
            this.chkFlattenEmbeddedExcel.CheckedChanged += new System.EventHandler(this.chkFlattenEmbeddedExcel_CheckedChanged);
            // 
            // chkDiscardCroppedImageExcel
            // 
            resources.ApplyResources(this.chkDiscardCroppedImageExcel, "chkDiscardCroppedImageExcel");
            this.chkDiscardCroppedImageExcel.Name = "chkDiscardCroppedImageExcel";
            this.chkDiscardCroppedImageExcel.Properties.Caption = resources.GetString("chkDiscardCroppedImageExcel.Properties.Caption");
            this.chkDiscardCroppedImageExcel.CheckedChanged += new System.EventHandler(this.chkDiscardCroppedImageExcel_CheckedChanged);
            // 
            // comboExcelRes
            // 
            resources.ApplyResources(this.comboExcelRes, "comboExcelRes");
            this.comboExcelRes.Name = "comboExcelRes";
            this.comboExcelRes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboExcelRes.Properties.Buttons"))))});
            this.comboExcelRes.Properties.NullValuePrompt = resources.GetString("comboExcelRes.Properties.NullValuePrompt");
            this.comboExcelRes.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboExcelRes.SelectedIndexChanged += new System.EventHandler(this.comboExcelRes_SelectedIndexChanged);
            // 
            // spinJPEGQualityExcel
            // 
            resources.ApplyResources(this.spinJPEGQualityExcel, "spinJPEGQualityExcel");
            this.spinJPEGQualityExcel.Name = "spinJPEGQualityExcel";
            this.spinJPEGQualityExcel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinJPEGQualityExcel.Properties.IsFloatValue = false;
            this.spinJPEGQualityExcel.Properties.Mask.EditMask = resources.GetString("spinJPEGQualityExcel.Properties.Mask.EditMask");
            this.spinJPEGQualityExcel.Properties.NullValuePrompt = resources.GetString("spinJPEGQualityExcel.Properties.NullValuePrompt");
            this.spinJPEGQualityExcel.ValueChanged += new System.EventHandler(this.spinJPEGQualityExcel_ValueChanged);
            // 
            // chkResizeExcel
            // 
            resources.ApplyResources(this.chkResizeExcel, "chkResizeExcel");
            this.chkResizeExcel.Name = "chkResizeExcel";
            this.chkResizeExcel.Properties.Caption = resources.GetString("chkResizeExcel.Properties.Caption");
            this.chkResizeExcel.CheckedChanged += new System.EventHandler(this.chkResizeExcel_CheckedChanged);
            // 
            // lblJPEGQualityExcel
            // 
            resources.ApplyResources(this.lblJPEGQualityExcel, "lblJPEGQualityExcel");
            this.lblJPEGQualityExcel.Name = "lblJPEGQualityExcel";
            // 
            // chkAllowCleanExcessCellFormattingExcel
            // 
            resources.ApplyResources(this.chkAllowCleanExcessCellFormattingExcel, "chkAllowCleanExcessCellFormattingExcel");
            this.chkAllowCleanExcessCellFormattingExcel.Name = "chkAllowCleanExcessCellFormattingExcel";
            this.chkAllowCleanExcessCellFormattingExcel.Properties.Caption = resources.GetString("chkAllowCleanExcessCellFormattingExcel.Properties.Caption");
            this.chkAllowCleanExcessCellFormattingExcel.CheckedChanged += new System.EventHandler(this.chkAllowCleanExcessCellFormattingExcel_CheckedChanged);
            // 
            // tabJPEGOptimization
            // 
            this.tabJPEGOptimization.Controls.Add(this.jpegWarningIcon);
            this.tabJPEGOptimization.Controls.Add(this.jpegWarningLabel);
            this.tabJPEGOptimization.Controls.Add(this.hyperLinkEdit6);
            this.tabJPEGOptimization.Controls.Add(this.chkRemoveEXIFData);
            this.tabJPEGOptimization.Controls.Add(this.comboJPEGRes);
            this.tabJPEGOptimization.Controls.Add(this.spinJPEGQualityJPEG);
            this.tabJPEGOptimization.Controls.Add(this.chkResizeJPEG);
            this.tabJPEGOptimization.Controls.Add(this.lblJPEGQualityJPEG);
            this.tabJPEGOptimization.Name = "tabJPEGOptimization";
            resources.ApplyResources(this.tabJPEGOptimization, "tabJPEGOptimization");
            // 
            // jpegWarningIcon
            // 
            resources.ApplyResources(this.jpegWarningIcon, "jpegWarningIcon");
            this.jpegWarningIcon.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.jpegWarningIcon.Name = "jpegWarningIcon";
            // 
            // jpegWarningLabel
            // 
            this.jpegWarningLabel.Appearance.Options.UseTextOptions = true;
            this.jpegWarningLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.jpegWarningLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.jpegWarningLabel, "jpegWarningLabel");
            this.jpegWarningLabel.Name = "jpegWarningLabel";
            // 
            // hyperLinkEdit6
            // 
            resources.ApplyResources(this.hyperLinkEdit6, "hyperLinkEdit6");
            this.hyperLinkEdit6.Name = "hyperLinkEdit6";
            this.hyperLinkEdit6.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hyperLinkEdit6.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkEdit6.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkEdit6.Properties.Mask.EditMask = resources.GetString("hyperLinkEdit6.Properties.Mask.EditMask");
            this.hyperLinkEdit6.Properties.NullValuePrompt = resources.GetString("hyperLinkEdit6.Properties.NullValuePrompt");
            this.hyperLinkEdit6.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEdit1_OpenLink);
            // 
            // chkRemoveEXIFData
            // 
            resources.ApplyResources(this.chkRemoveEXIFData, "chkRemoveEXIFData");
            this.chkRemoveEXIFData.Name = "chkRemoveEXIFData";
            this.chkRemoveEXIFData.Properties.Caption = resources.GetString("chkRemoveEXIFData.Properties.Caption");
            this.chkRemoveEXIFData.CheckedChanged += new System.EventHandler(this.chkRemoveEXIF_CheckedChanged);
            // 
            // comboJPEGRes
            // 
            resources.ApplyResources(this.comboJPEGRes, "comboJPEGRes");
            this.comboJPEGRes.Name = "comboJPEGRes";
            this.comboJPEGRes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboJPEGRes.Properties.Buttons"))))});
            this.comboJPEGRes.Properties.NullValuePrompt = resources.GetString("comboJPEGRes.Properties.NullValuePrompt");
            this.comboJPEGRes.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboJPEGRes.SelectedIndexChanged += new System.EventHandler(this.comboJPEGRes_SelectedIndexChanged);
            // 
            // spinJPEGQualityJPEG
            // 
            resources.ApplyResources(this.spinJPEGQualityJPEG, "spinJPEGQualityJPEG");
            this.spinJPEGQualityJPEG.Name = "spinJPEGQualityJPEG";
            this.spinJPEGQualityJPEG.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinJPEGQualityJPEG.Properties.IsFloatValue = false;
            this.spinJPEGQualityJPEG.Properties.Mask.EditMask = resources.GetString("spinJPEGQualityJPEG.Properties.Mask.EditMask");
            this.spinJPEGQualityJPEG.Properties.NullValuePrompt = resources.GetString("spinJPEGQualityJPEG.Properties.NullValuePrompt");
            this.spinJPEGQualityJPEG.ValueChanged += new System.EventHandler(this.spinJPEGQualityJPEG_EditValueChanged);
            // 
            // chkResizeJPEG
            // 
            resources.ApplyResources(this.chkResizeJPEG, "chkResizeJPEG");
            this.chkResizeJPEG.Name = "chkResizeJPEG";
            this.chkResizeJPEG.Properties.Caption = resources.GetString("chkResizeJPEG.Properties.Caption");
            this.chkResizeJPEG.CheckedChanged += new System.EventHandler(this.chkResizeJPEG_CheckedChanged);
            // 
            // lblJPEGQualityJPEG
            // 
            resources.ApplyResources(this.lblJPEGQualityJPEG, "lblJPEGQualityJPEG");
            this.lblJPEGQualityJPEG.Name = "lblJPEGQualityJPEG";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel7, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.xtraTabControl1, 0, 0);
            this.tableLayoutPanel3.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.profileNameTextEdit, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.profileNameLabel, 0, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // profileNameTextEdit
            // 
            resources.ApplyResources(this.profileNameTextEdit, "profileNameTextEdit");
            this.profileNameTextEdit.Name = "profileNameTextEdit";
            this.profileNameTextEdit.Properties.Mask.EditMask = resources.GetString("profileNameTextEdit.Properties.Mask.EditMask");
            this.profileNameTextEdit.Properties.NullValuePrompt = resources.GetString("profileNameTextEdit.Properties.NullValuePrompt");
            this.profileNameTextEdit.EditValueChanged += new System.EventHandler(this.profileNameTextEdit_EditValueChanged);
            // 
            // profileNameLabel
            // 
            resources.ApplyResources(this.profileNameLabel, "profileNameLabel");
            this.profileNameLabel.Name = "profileNameLabel";
            // 
            // SettingsDlg
            // 
            this.AcceptButton = this.settingsOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.settingsCancelButton;
            this.Controls.Add(this.settingsCancelButton);
            this.Controls.Add(this.settingsOKButton);
            this.Controls.Add(this.tableLayoutPanel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsDlg";
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tabPDFOptimization.ResumeLayout(false);
            this.tabPDFOptimization.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSubsetFonts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowJPEGPDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeletePrivate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboPDFRes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinJPEGQualityPDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResizePDF.Properties)).EndInit();
            this.tabPPTOptimization.ResumeLayout(false);
            this.tabPPTOptimization.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowQuantPowerPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowJPEGPowerPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOptImagesOnSlideMasters.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFlattenEmbeddedPowerPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiscardCroppedImagePowerPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboPowerPointRes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinJPEGQualityPowerPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResizePowerPoint.Properties)).EndInit();
            this.tabWordOptimization.ResumeLayout(false);
            this.tabWordOptimization.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowQuantWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowJPEGWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFlattenEmbeddedWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiscardCroppedImageWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboWordRes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinJPEGQualityWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResizeWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowRemove2007CompatibilityWord.Properties)).EndInit();
            this.tabExcelOptimization.ResumeLayout(false);
            this.tabExcelOptimization.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowQuantExcel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowJPEGExcel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFlattenEmbeddedExcel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiscardCroppedImageExcel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboExcelRes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinJPEGQualityExcel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResizeExcel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowCleanExcessCellFormattingExcel.Properties)).EndInit();
            this.tabJPEGOptimization.ResumeLayout(false);
            this.tabJPEGOptimization.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRemoveEXIFData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboJPEGRes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinJPEGQualityJPEG.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResizeJPEG.Properties)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.profileNameTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton settingsOKButton;
        private DevExpress.XtraEditors.SimpleButton settingsCancelButton;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private DevExpress.XtraEditors.LabelControl profileNameLabel;
        private DevExpress.XtraEditors.TextEdit profileNameTextEdit;
        private DevExpress.XtraTab.XtraTabPage tabPDFOptimization;
        private DevExpress.XtraTab.XtraTabPage tabPPTOptimization;
        private DevExpress.XtraTab.XtraTabPage tabWordOptimization;
        private DevExpress.XtraTab.XtraTabPage tabExcelOptimization;
        private DevExpress.XtraTab.XtraTabPage tabJPEGOptimization;
        private DevExpress.XtraEditors.ComboBoxEdit comboPDFRes;
        private DevExpress.XtraEditors.SpinEdit spinJPEGQualityPDF;
        private DevExpress.XtraEditors.CheckEdit chkResizePDF;
        private DevExpress.XtraEditors.LabelControl lblJPEGQualityPDF;
        private DevExpress.XtraEditors.CheckEdit chkDeletePrivate;
        private DevExpress.XtraEditors.CheckEdit chkFlattenEmbeddedPowerPoint;
        private DevExpress.XtraEditors.CheckEdit chkDiscardCroppedImagePowerPoint;
        private DevExpress.XtraEditors.ComboBoxEdit comboPowerPointRes;
        private DevExpress.XtraEditors.SpinEdit spinJPEGQualityPowerPoint;
        private DevExpress.XtraEditors.CheckEdit chkResizePowerPoint;
        private DevExpress.XtraEditors.LabelControl lblJPEGQualityPowerPoint;
        private DevExpress.XtraEditors.CheckEdit chkFlattenEmbeddedWord;
        private DevExpress.XtraEditors.CheckEdit chkDiscardCroppedImageWord;
        private DevExpress.XtraEditors.ComboBoxEdit comboWordRes;
        private DevExpress.XtraEditors.SpinEdit spinJPEGQualityWord;
        private DevExpress.XtraEditors.CheckEdit chkResizeWord;
        private DevExpress.XtraEditors.LabelControl lblJPEGQualityWord;
        private DevExpress.XtraEditors.CheckEdit chkFlattenEmbeddedExcel;
        private DevExpress.XtraEditors.CheckEdit chkDiscardCroppedImageExcel;
        private DevExpress.XtraEditors.ComboBoxEdit comboExcelRes;
        private DevExpress.XtraEditors.SpinEdit spinJPEGQualityExcel;
        private DevExpress.XtraEditors.CheckEdit chkResizeExcel;
        private DevExpress.XtraEditors.LabelControl lblJPEGQualityExcel;
        private DevExpress.XtraEditors.CheckEdit chkRemoveEXIFData;
        private DevExpress.XtraEditors.ComboBoxEdit comboJPEGRes;
        private DevExpress.XtraEditors.SpinEdit spinJPEGQualityJPEG;
        private DevExpress.XtraEditors.CheckEdit chkResizeJPEG;
        private DevExpress.XtraEditors.LabelControl lblJPEGQualityJPEG;
        private DevExpress.XtraEditors.CheckEdit chkOptImagesOnSlideMasters;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit2;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit3;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit4;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit5;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit6;
        private DevExpress.XtraEditors.LabelControl jpegWarningIcon;
        private DevExpress.XtraEditors.LabelControl jpegWarningLabel;
        private DevExpress.XtraEditors.CheckEdit chkAllowJPEGPDF;
        private DevExpress.XtraEditors.CheckEdit chkSubsetFonts;
        private DevExpress.XtraEditors.CheckEdit chkAllowJPEGPowerPoint;
        private DevExpress.XtraEditors.CheckEdit chkAllowJPEGWord;
        private DevExpress.XtraEditors.CheckEdit chkAllowJPEGExcel;
        private DevExpress.XtraEditors.CheckEdit chkAllowQuantPowerPoint;
        private DevExpress.XtraEditors.CheckEdit chkAllowQuantWord;
        private DevExpress.XtraEditors.CheckEdit chkAllowQuantExcel;
        private DevExpress.XtraEditors.CheckEdit chkAllowRemove2007CompatibilityWord;
        private DevExpress.XtraEditors.CheckEdit chkAllowCleanExcessCellFormattingExcel;
    }
}
