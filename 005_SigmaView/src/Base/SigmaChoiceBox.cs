/*
 * A borderless, top-most form that lists strings and ends its modal dialog as soon as a row is
 * picked. Callers fill it with SetItems, call ShowDialog, and on OK read the chosen row with
 * GetIndex. The selection handler stores the index and sets DialogResult, so a single tap both
 * records and closes.
 */
using Sigma.View.Skins;
using Resco.UIElements.Controls;
using Resco.UIElements;
using Sigma.Model.Utilities;

namespace Sigma.View.Base
{
	public class SigmaChoiceBox : System.Windows.Forms.Form, IChoiceBox
	{
		System.Windows.Forms.Control mParentForm;
        AbstractSkinTemplate mTheme;
		private Resco.UIElements.Controls.UIElementPanelControl uiElementPanelControlChoiceBox;
		private Resco.UIElements.UIListView uilistviewItems;
		private System.ComponentModel.IContainer components;
		
		public SigmaChoiceBox(System.Windows.Forms.Control parentForm, AbstractSkinTemplate theme)
		{
			InitializeComponent();
			
			this.Location = new System.Drawing.Point(0, 150);
			this.TopMost = true;
			
			mParentForm = parentForm;
            mTheme = theme;
            // The theme is applied only after InitializeComponent, because uilistviewItems does
            // not exist before that call.
            initTheme();
			initEvent();
		}
		
		void initEvent()
		{
		    uilistviewItems.SelectedIndexChanged += uilistviewItems_SelectedIndexChanged;
		}
		
		public void SetItems(string[] items)
		{
			uilistviewItems.StringData = items;
		}

		public int GetIndex()
		{
			return mIdx;
		}

        /// <summary>
        /// Holds -1 until a row is selected and is never reset, so a reused instance keeps its last
        /// pick.
        /// </summary>
        int mIdx = -1;
		void uilistviewItems_SelectedIndexChanged(object sender, SelectedIndexChangedEventArgs e)
		{
			mIdx = uilistviewItems.SelectedIndex;
			// Assigning DialogResult ends a modal ShowDialog, so the caller gets OK right after
			// the tap.
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

        void initTheme()
        {
            mTheme.applyUIListViewThemeBig(uilistviewItems);
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if ((components != null)) { components.Dispose(); }
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.uiElementPanelControlChoiceBox = new Resco.UIElements.Controls.UIElementPanelControl();
			this.uilistviewItems = new Resco.UIElements.UIListView();
			this.uiElementPanelControlChoiceBox.SuspendElementLayout();
			this.SuspendLayout();
			// 
			// uiElementPanelControlChoiceBox
			// 
			this.uiElementPanelControlChoiceBox.BackColor = System.Drawing.Color.White;
			this.uiElementPanelControlChoiceBox.Children.Add(uilistviewItems);
			this.uiElementPanelControlChoiceBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uiElementPanelControlChoiceBox.Name = "uiElementPanelControlChoiceBox";
			this.uiElementPanelControlChoiceBox.Size = new System.Drawing.Size(270, 206);
			// 
			// uilistviewItems
			// 
			this.uilistviewItems.AllowedScrollDirection = Resco.UIElements.ScrollDirection.Vertical;
			this.uilistviewItems.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.uilistviewItems.BounceMode = Resco.UIElements.BounceMode.None;
			this.uilistviewItems.ItemLineColor = System.Drawing.Color.Gainsboro;
			this.uilistviewItems.ItemLineThickness = 1;
			this.uilistviewItems.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 13, 21, 0, 0, 242, 189);
			this.uilistviewItems.Name = "uilistviewItems";
			this.uilistviewItems.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.Vertical;
			this.uilistviewItems.StringData = new string[] {
        "A",
        "B",
        "C"};
			// 
			// SigmaChoiceBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(270, 206);
			this.ControlBox = false;
			this.Controls.Add(this.uiElementPanelControlChoiceBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Location = new System.Drawing.Point(0, 150);
			this.Name = "SigmaChoiceBox";
			this.Text = "WXMessageBox";
			this.uiElementPanelControlChoiceBox.ResumeElementLayout(false);
			this.ResumeLayout(false);
		}
	}
}
