using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using System.Drawing.Drawing2D;
using SharedCS;

namespace FileServerFrontEnd
{
   /// <summary>
   ///    Forms must not instantiate other forms and other UI components.
   ///    Forms are ignorant generic UI. Instead, wire up a view factory
   ///    method in the relevant User Control presenter.
   /// </summary>
   public class NXForm : DevExpress.XtraEditors.XtraForm
   {
      /// <summary>
      ///   Reference to the resource accessor instance.
      /// </summary>
      protected IResourceAccessor _resourceAccessor;

      /// <summary>
      ///   Default constructor called by the designer.
      /// </summary>
      [Obsolete("Designer only", true)]
      private NXForm()
      {
      }

      /// <summary>
      /// Sets the icon from the resource accessor at construction; a null accessor throws here.
      /// </summary>
      public NXForm(IResourceAccessor resourceAccessor)
      {
         _resourceAccessor = resourceAccessor;
         base.Icon = _resourceAccessor.ApplicationIcon;


      }

      /// <summary>
      ///   OnDraw method for combo-box items.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      protected void ComboBoxEdit_OnDrawItem(object sender, ListBoxDrawItemEventArgs e)
      {
         int x_pad = 5;
         // Exact equality means a selected item with any other state bit set, such as focus, gets
         // no highlight, unlike the list box handler.
         if (e.State == DrawItemState.Selected)
            e.Cache.FillRectangle(e.Appearance.GetBackBrush(e.Cache), e.Bounds);

         // The text is drawn from a fixed 5-pixel left offset rather than from the item bounds' X.
         e.Cache.DrawString(e.Item.ToString(), e.Appearance.Font, e.Appearance.GetForeBrush(e.Cache),
             new Rectangle(x_pad, e.Bounds.Y, e.Bounds.Width + x_pad, e.Bounds.Height), e.Appearance.GetStringFormat());
         e.Handled = true;
      }

      /// <summary>
      ///   OnDraw method for list box items.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      protected void ListBox_OnDrawItem(object sender, ListBoxDrawItemEventArgs e)
      {
         int x_pad = 5;
         // Tests the Selected bit so combined states like selected and focused still paint the
         // highlight.
         if ((e.State & DrawItemState.Selected) != 0)
            e.Cache.FillRectangle(e.Appearance.GetBackBrush(e.Cache), e.Bounds);

         e.Cache.DrawString(e.Item.ToString(), e.Appearance.Font, e.Appearance.GetForeBrush(e.Cache),
             new Rectangle(x_pad, e.Bounds.Y, e.Bounds.Width + x_pad, e.Bounds.Height), e.Appearance.GetStringFormat());
         // Marking the event handled suppresses the default drawing, so only this text is shown.
         e.Handled = true;
      }

      private void InitializeComponent()
      {
         this.SuspendLayout();
         // 
         // NXForm
         // 
         this.ClientSize = new System.Drawing.Size(284, 262);
         this.Name = "NXForm";
         this.ResumeLayout(false);

      }

      /// <summary>
      ///    Note : In the .NET Framework version 2.0, the Paint event is not
      ///    raised for a form when a modal form or a message box is displayed.
      ///    In this case the Activated event can be used instead (from
      ///    MSDN).
      /// </summary>
      /// <param name="e"></param>
      protected override void OnActivated(EventArgs e)
      {
         base.OnActivated(e);
         // Reapplies the application icon on each activation, since Paint may not run while a
         // modal form or message box is shown.
         base.Icon = _resourceAccessor.ApplicationIcon;
      }

   }
}
