using System.Drawing;
namespace Sigma.View.Base
{
  /// <summary>
  /// 這是Resco 特別設計非同步message物件。
  /// 用以取代原生MessageBox。<br/>
  /// 兩個method. <br/>
  /// void ShowModalMode(){} <br/>
  /// void CloseAsync(){} <br/>
  /// <br/>
  /// Show之後， 程式流程並不會停止， 而會繼續運行。<br/>
  /// </summary>	
  partial class WXMessageBoxV2 : System.Windows.Forms.Form
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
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
      this.uiLabelText = new System.Windows.Forms.Label();
      this.imageButton1 = new Resco.Controls.OutlookControls.ImageButton();
      this.imageButton2 = new Resco.Controls.OutlookControls.ImageButton();
      this.imageButton3 = new Resco.Controls.OutlookControls.ImageButton();
      this.SuspendLayout();
      // 
      // uiLabelText
      // 
      this.uiLabelText.BackColor = System.Drawing.Color.DimGray;
      this.uiLabelText.ForeColor = System.Drawing.Color.White;
      this.uiLabelText.Location = new System.Drawing.Point(18, 14);
      this.uiLabelText.Name = "uiLabelText";
      this.uiLabelText.Size = new System.Drawing.Size(234, 127);
      this.uiLabelText.Text = "label1";
      // 
      // imageButton1
      // 
      this.imageButton1.BackColor = System.Drawing.Color.Silver;
      this.imageButton1.Location = new System.Drawing.Point(4, 152);
      this.imageButton1.Name = "imageButton1";
      this.imageButton1.Size = new System.Drawing.Size(91, 60);
      this.imageButton1.TabIndex = 4;
      this.imageButton1.Text = "imageButton1";
      // 
      // imageButton2
      // 
      this.imageButton2.BackColor = System.Drawing.Color.Silver;
      this.imageButton2.Location = new System.Drawing.Point(90, 152);
      this.imageButton2.Name = "imageButton2";
      this.imageButton2.Size = new System.Drawing.Size(91, 60);
      this.imageButton2.TabIndex = 5;
      this.imageButton2.Text = "imageButton2";
      // 
      // imageButton3
      // 
      this.imageButton3.BackColor = System.Drawing.Color.Silver;
      this.imageButton3.Location = new System.Drawing.Point(178, 152);
      this.imageButton3.Name = "imageButton3";
      this.imageButton3.Size = new System.Drawing.Size(91, 60);
      this.imageButton3.TabIndex = 6;
      this.imageButton3.Text = "imageButton3";
      // 
      // WXMessageBoxV2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.BackColor = System.Drawing.Color.DimGray;
      this.ClientSize = new System.Drawing.Size(270, 219);
      this.ControlBox = false;
      this.Controls.Add(this.imageButton3);
      this.Controls.Add(this.imageButton2);
      this.Controls.Add(this.imageButton1);
      this.Controls.Add(this.uiLabelText);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Location = new System.Drawing.Point(0, 150);
      this.Name = "WXMessageBoxV2";
      this.Text = "WXMessageBox";
      this.ResumeLayout(false);
    }
    #endregion

    private System.Windows.Forms.Label uiLabelText;
    private Resco.Controls.OutlookControls.ImageButton imageButton1;
    private Resco.Controls.OutlookControls.ImageButton imageButton2;
    private Resco.Controls.OutlookControls.ImageButton imageButton3;
  }
}
