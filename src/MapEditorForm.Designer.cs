namespace FieldGame
{
    partial class MapEditorForm
    {
        private System.Windows.Forms.PictureBox mapPB;
        private System.Windows.Forms.ListBox cellList;
        private System.Windows.Forms.Label keyLabel;
        private System.Windows.Forms.TextBox keyText;
        private System.Windows.Forms.Label moveDirLabel;
        private System.Windows.Forms.ComboBox moveDirCombo;
        private System.Windows.Forms.Label cellLabel;
        private System.Windows.Forms.Button openButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.OpenFileDialog OFD;
        private System.Windows.Forms.SaveFileDialog SFD;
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
            this.mapPB = new System.Windows.Forms.PictureBox();
            this.cellList = new System.Windows.Forms.ListBox();
            this.keyLabel = new System.Windows.Forms.Label();
            this.keyText = new System.Windows.Forms.TextBox();
            this.moveDirLabel = new System.Windows.Forms.Label();
            this.moveDirCombo = new System.Windows.Forms.ComboBox();
            this.cellLabel = new System.Windows.Forms.Label();
            this.openButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.OFD = new System.Windows.Forms.OpenFileDialog();
            this.SFD = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.mapPB)).BeginInit();
            this.SuspendLayout();
            // 
            // mapPB
            // 
            this.mapPB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mapPB.Location = new System.Drawing.Point(5, 5);
            this.mapPB.Name = "mapPB";
            this.mapPB.Size = new System.Drawing.Size(604, 604);
            this.mapPB.TabIndex = 0;
            this.mapPB.TabStop = false;
            this.mapPB.Paint += new System.Windows.Forms.PaintEventHandler(this.mapPB_Paint);
            this.mapPB.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mapPB_MouseClick);
            this.mapPB.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mapPB_MouseMove);
            // 
            // cellList
            // 
            this.cellList.Location = new System.Drawing.Point(615, 5);
            this.cellList.Name = "cellList";
            this.cellList.Size = new System.Drawing.Size(200, 290);
            this.cellList.TabIndex = 1;
            // 
            // keyLabel
            // 
            this.keyLabel.AutoSize = true;
            this.keyLabel.Location = new System.Drawing.Point(615, 305);
            this.keyLabel.Name = "keyLabel";
            this.keyLabel.Text = "Ключ портала:";
            // 
            // keyText
            // 
            this.keyText.Location = new System.Drawing.Point(615, 322);
            this.keyText.Name = "keyText";
            this.keyText.Size = new System.Drawing.Size(200, 20);
            this.keyText.TabIndex = 2;
            // 
            // moveDirLabel
            // 
            this.moveDirLabel.AutoSize = true;
            this.moveDirLabel.Location = new System.Drawing.Point(615, 352);
            this.moveDirLabel.Name = "moveDirLabel";
            this.moveDirLabel.Text = "Направление монстра B:";
            // 
            // moveDirCombo
            // 
            this.moveDirCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.moveDirCombo.Location = new System.Drawing.Point(615, 369);
            this.moveDirCombo.Name = "moveDirCombo";
            this.moveDirCombo.Size = new System.Drawing.Size(200, 21);
            this.moveDirCombo.TabIndex = 3;
            // 
            // cellLabel
            // 
            this.cellLabel.Location = new System.Drawing.Point(615, 400);
            this.cellLabel.Name = "cellLabel";
            this.cellLabel.Size = new System.Drawing.Size(200, 40);
            // 
            // openButton
            // 
            this.openButton.Location = new System.Drawing.Point(615, 450);
            this.openButton.Name = "openButton";
            this.openButton.Size = new System.Drawing.Size(95, 30);
            this.openButton.TabIndex = 4;
            this.openButton.Text = "Открыть";
            this.openButton.UseVisualStyleBackColor = true;
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(720, 450);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(95, 30);
            this.saveButton.TabIndex = 5;
            this.saveButton.Text = "Сохранить";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // OFD
            // 
            this.OFD.Filter = "Field game rooms (*.room)|*.room|All files (*.*)|*.*";
            // 
            // SFD
            // 
            this.SFD.Filter = "Field game rooms (*.room)|*.room|All files (*.*)|*.*";
            // 
            // MapEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(821, 614);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.openButton);
            this.Controls.Add(this.cellLabel);
            this.Controls.Add(this.moveDirCombo);
            this.Controls.Add(this.moveDirLabel);
            this.Controls.Add(this.keyText);
            this.Controls.Add(this.keyLabel);
            this.Controls.Add(this.cellList);
            this.Controls.Add(this.mapPB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MapEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Редактор карт";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MapEditorForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.mapPB)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
