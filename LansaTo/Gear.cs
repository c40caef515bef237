/*
 * Shows a gear position as text under a fixed "Gear" title. Callers assign a string to the
 * write-only Value property, SetValue maps it to a display label, and the label is redrawn only
 * when the shown text changes.
 */
using System;
using System.Windows.Forms;

namespace LansaTo
{
  ///<summary> A gear state indicator control
  ///</summary>
  public class Gear : UserControl
  {
    public Gear()
    {
      InitializeComponent();
      // Runs after InitializeComponent because GearName must already exist; "--" falls to the
      // default case and replaces the designer's "---".
      Value = "--";
    }

    public string Value
    {
      set { SetValue(value); }
    }

    protected void SetValue(string val)
    {
      string newGear;
      // Matching is exact on the whole string, so "01", " 1" or "10" fall to the default case and
      // show "--".
      switch (val)
      {
        case "255":
        case "-1":
          newGear = "R";
          break;
        case "0":
          newGear = "N";
          break;
        case "1":
          newGear = "1";
          break;
        case "2":
          newGear = "2";
          break;
        case "3":
          newGear = "3";
          break;
        case "4":
          newGear = "4";
          break;
        case "5":
          newGear = "5";
          break;
        case "6":
          newGear = "6";
          break;
        case "7":
          newGear = "7";
          break;
        case "8":
          newGear = "8";
          break;
        case "9":
          newGear = "9";
          break;
        default:
          newGear = "--";
          break;
      }

      // Skipping equal text avoids a repaint on every update; Refresh redraws the label at once
      // instead of waiting for the next paint message.
      if (!GearName.Text.Equals(newGear))
      {
        GearName.Text = newGear;
        GearName.Refresh();
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    private void InitializeComponent()
    {
      this.title = new System.Windows.Forms.Label();
      this.GearName = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // title
      // 
      this.title.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.title.Dock = System.Windows.Forms.DockStyle.Top;
      this.title.Location = new System.Drawing.Point(0, 0);
      this.title.Name = "title";
      this.title.Size = new System.Drawing.Size(130, 22);
      this.title.TabIndex = 0;
      this.title.Text = "Gear";
      this.title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // GearName
      // 
      this.GearName.Dock = System.Windows.Forms.DockStyle.Fill;
      this.GearName.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.GearName.Location = new System.Drawing.Point(0, 22);
      this.GearName.Name = "GearName";
      this.GearName.Size = new System.Drawing.Size(130, 87);
      this.GearName.TabIndex = 1;
      this.GearName.Text = "---";
      this.GearName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // Gear
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.GearName);
      this.Controls.Add(this.title);
      this.Name = "Gear";
      this.Size = new System.Drawing.Size(130, 109);
      this.ResumeLayout(false);
    }
    #endregion

    #region Private Data
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label title;
    private System.Windows.Forms.Label GearName;
    #endregion

  }  // Class Gear
}  // Namespace LansaTo
