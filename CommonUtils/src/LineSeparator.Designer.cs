namespace CommonUtils
{
  partial class LineSeparator
  {
    private System.ComponentModel.IContainer components = null;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LineSeparator));
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this.label2 = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.btnExpander = new CommonUtils.ThreeStateButton();
      this.tableLayoutPanel3.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel3
      // 
      this.tableLayoutPanel3.ColumnCount = 3;
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.tableLayoutPanel3.Controls.Add(this.label2, 0, 0);
      this.tableLayoutPanel3.Controls.Add(this.panel1, 1, 0);
      this.tableLayoutPanel3.Controls.Add(this.btnExpander, 2, 0);
      this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      this.tableLayoutPanel3.RowCount = 1;
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel3.Size = new System.Drawing.Size(239, 28);
      this.tableLayoutPanel3.TabIndex = 5;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(0, 4);
      this.label2.Margin = new System.Windows.Forms.Padding(0, 4, 3, 0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(0, 13);
      this.label2.TabIndex = 0;
      this.label2.Tag = "";
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.groupBox1);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(6, 3);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(206, 22);
      this.panel1.TabIndex = 1;
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox1.Location = new System.Drawing.Point(3, 9);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(200, 2);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      // 
      // btnExpander
      // 
      this.btnExpander.Appearance = System.Windows.Forms.Appearance.Button;
      this.btnExpander.AutoSize = true;
      this.btnExpander.BackColor = System.Drawing.Color.Transparent;
      this.btnExpander.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExpander.BackgroundImage")));
      this.btnExpander.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.btnExpander.CheckedImage = ((System.Drawing.Image)(resources.GetObject("btnExpander.CheckedImage")));
      this.btnExpander.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnExpander.FlatAppearance.BorderSize = 0;
      this.btnExpander.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
      this.btnExpander.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.btnExpander.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.btnExpander.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnExpander.HoverImage = ((System.Drawing.Image)(resources.GetObject("btnExpander.HoverImage")));
      this.btnExpander.IndeterminateImage = null;
      this.btnExpander.Location = new System.Drawing.Point(215, 0);
      this.btnExpander.Margin = new System.Windows.Forms.Padding(0);
      this.btnExpander.Name = "btnExpander";
      this.btnExpander.Size = new System.Drawing.Size(24, 28);
      this.btnExpander.TabIndex = 2;
      this.btnExpander.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.btnExpander.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("btnExpander.UncheckedImage")));
      this.btnExpander.UseHoverImage = true;
      this.btnExpander.UseVisualStyleBackColor = false;
      this.btnExpander.CheckedChanged += new System.EventHandler(this.btnExpander_CheckedChanged);
      // 
      // LineSeparator
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanel3);
      this.Name = "LineSeparator";
      this.Size = new System.Drawing.Size(239, 28);
      this.tableLayoutPanel3.ResumeLayout(false);
      this.tableLayoutPanel3.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.GroupBox groupBox1;
    private ThreeStateButton btnExpander;
  }
}
