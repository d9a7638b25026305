/*
 * A small dialog that shows one label with a fixed completion message and has no logic beyond
 * building its controls.
 */
using System;
using System.Windows.Forms;

namespace 资源采集
{
    public class Form2 : Form
    {
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.Container components = null;

        public Form2()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Nothing here assigns components, so it stays null and only the base form disposal
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(233, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "·开奖信息已提取完毕，请在主窗口的表格中查看";
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 72);
            this.Controls.Add(this.label1);
            this.Name = "Form2";
            this.Text = "处理完成";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
