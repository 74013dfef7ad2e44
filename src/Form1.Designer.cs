using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MergeDoc
{
    public partial class Form1 : Form
    {
        private IContainer components;
        private System.Windows.Forms.Button browseBtn;
        private System.Windows.Forms.Button saveBtn;
        private System.Windows.Forms.ListBox openedDocs;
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
            this.browseBtn = new System.Windows.Forms.Button();
            this.saveBtn = new System.Windows.Forms.Button();
            this.openedDocs = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            this.browseBtn.Location = new System.Drawing.Point(31, 36);
            this.browseBtn.Name = "browseBtn";
            this.browseBtn.Size = new System.Drawing.Size(530, 23);
            this.browseBtn.TabIndex = 1;
            this.browseBtn.Text = "Tallózás";
            this.browseBtn.UseVisualStyleBackColor = true;
            this.browseBtn.Click += new System.EventHandler(this.browseBtn_Click);
            this.saveBtn.Location = new System.Drawing.Point(31, 231);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(530, 23);
            this.saveBtn.TabIndex = 3;
            this.saveBtn.Text = "Mentés";
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            this.openedDocs.AllowDrop = true;
            this.openedDocs.FormattingEnabled = true;
            this.openedDocs.Location = new System.Drawing.Point(31, 65);
            this.openedDocs.Name = "openedDocs";
            this.openedDocs.Size = new System.Drawing.Size(530, 160);
            this.openedDocs.TabIndex = 4;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(595, 356);
            this.Controls.Add(this.openedDocs);
            this.Controls.Add(this.saveBtn);
            this.Controls.Add(this.browseBtn);
            this.Name = "Form1";
            this.Text = "Word dokumentumok összefűzése";
            this.ResumeLayout(false);
        }
    }
}
