namespace BelteRen
{
    partial class frmList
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmList
            // 
            this.ClientSize = new System.Drawing.Size(935, 605);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TableView";
            this.Load += new System.EventHandler(this.frmList_Load);
            this.ResumeLayout(false);

        }
    }
}
