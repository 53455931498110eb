namespace ECE_Serial_Loader
{
    partial class ECE_Serial_Loader_Form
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ECE_Serial_Loader_Form));
            this.cb_serialports = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_sendfile = new System.Windows.Forms.Button();
            this.tb_debug = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // cb_serialports
            // 
            this.cb_serialports.FormattingEnabled = true;
            resources.ApplyResources(this.cb_serialports, "cb_serialports");
            this.cb_serialports.Name = "cb_serialports";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btn_sendfile
            // 
            resources.ApplyResources(this.btn_sendfile, "btn_sendfile");
            this.btn_sendfile.Name = "btn_sendfile";
            this.btn_sendfile.UseVisualStyleBackColor = true;
            this.btn_sendfile.Click += new System.EventHandler(this.btn_sendfile_Click);
            // 
            // tb_debug
            // 
            resources.ApplyResources(this.tb_debug, "tb_debug");
            this.tb_debug.Name = "tb_debug";
            // 
            // ECE_Serial_Loader_Form
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tb_debug);
            this.Controls.Add(this.btn_sendfile);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_serialports);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ECE_Serial_Loader_Form";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cb_serialports;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_sendfile;
        private System.Windows.Forms.TextBox tb_debug;
    }
}
