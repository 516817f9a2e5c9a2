/*
 * Builds a 242 by 47 UIUserPanel row with a delete checkbox on the left and a 12-point description
 * label beside it. Nothing here changes the label's design text.
 */
using System.Drawing;
using Resco.UIElements;

namespace Sigma.View.Common
{
    public class UIUserPanelUnselected : UIUserPanel
    {
        private System.ComponentModel.IContainer components;
        private Resco.UIElements.UICheckBox chkBoxForDelete;
        private Resco.UIElements.UILabel uiLabelDesc;

        public UIUserPanelUnselected()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkBoxForDelete = new Resco.UIElements.UICheckBox();
            this.uiLabelDesc = new Resco.UIElements.UILabel();
            this.SuspendLayout();
            // 
            // chkBoxForDelete
            // 
            this.chkBoxForDelete.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 5, 9, 0, 0, 29, 29);
            this.chkBoxForDelete.Name = "chkBoxForDelete";
            // 
            // uiLabelDesc
            // 
            this.uiLabelDesc.AutoSize = false;
            this.uiLabelDesc.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.uiLabelDesc.Layout = new Resco.UIElements.ElementLayout(Resco.UIElements.HAlignment.Left, Resco.UIElements.VAlignment.Top, 40, 14, 0, 0, 132, 30);
            this.uiLabelDesc.Name = "uiLabelDesc";
            this.uiLabelDesc.Text = "uiLabel1";
            // 
            // UIUserPanelUnselected
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderColor = System.Drawing.Color.Black;
            this.Children.Add(this.chkBoxForDelete);
            this.Children.Add(this.uiLabelDesc);
            this.Size = new System.Drawing.Size(242, 47);
            this.ResumeLayout();
        }
    }
}
