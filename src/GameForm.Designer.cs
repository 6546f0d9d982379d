namespace FieldGame
{
    partial class GameForm
    {
        private System.Windows.Forms.Panel statePanel;
        private System.Windows.Forms.Panel mapPanel;
        private System.Windows.Forms.PictureBox mapPB;
        private System.Windows.Forms.Panel inventoryPanel;
        private System.Windows.Forms.Label healthLabel;
        private System.Windows.Forms.Label speedLabel;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.PictureBox healthPB;
        private System.Windows.Forms.Label pointsLabel;
        private System.Windows.Forms.Label heathLabel;
        private System.Windows.Forms.Label defenceLabel;
        private System.Windows.Forms.Label attackLabel;
        private System.Windows.Forms.Panel scorePanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label causedDamagesL;
        private System.Windows.Forms.Label suffDamagesL;
        private System.Windows.Forms.Label maxLevelL;
        private System.Windows.Forms.Label exitLabel;
        private System.Windows.Forms.OpenFileDialog OFD;
        private System.Windows.Forms.SaveFileDialog SFD;
        private System.Windows.Forms.Panel nextLevelPanel;
        private System.Windows.Forms.Label continueLevel;
        private System.Windows.Forms.Label saveLevelL;
        private System.Windows.Forms.Label nextLevelCaption;
        private System.Windows.Forms.Label commonTimeLabel;
        private System.Windows.Forms.TextBox codeText;
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GameForm));
            this.statePanel = new System.Windows.Forms.Panel();
            this.healthPB = new System.Windows.Forms.PictureBox();
            this.pointsLabel = new System.Windows.Forms.Label();
            this.heathLabel = new System.Windows.Forms.Label();
            this.defenceLabel = new System.Windows.Forms.Label();
            this.attackLabel = new System.Windows.Forms.Label();
            this.speedLabel = new System.Windows.Forms.Label();
            this.healthLabel = new System.Windows.Forms.Label();
            this.mapPanel = new System.Windows.Forms.Panel();
            this.mapPB = new System.Windows.Forms.PictureBox();
            this.inventoryPanel = new System.Windows.Forms.Panel();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.scorePanel = new System.Windows.Forms.Panel();
            this.exitLabel = new System.Windows.Forms.Label();
            this.commonTimeLabel = new System.Windows.Forms.Label();
            this.causedDamagesL = new System.Windows.Forms.Label();
            this.suffDamagesL = new System.Windows.Forms.Label();
            this.maxLevelL = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.OFD = new System.Windows.Forms.OpenFileDialog();
            this.SFD = new System.Windows.Forms.SaveFileDialog();
            this.nextLevelPanel = new System.Windows.Forms.Panel();
            this.continueLevel = new System.Windows.Forms.Label();
            this.saveLevelL = new System.Windows.Forms.Label();
            this.nextLevelCaption = new System.Windows.Forms.Label();
            this.codeText = new System.Windows.Forms.TextBox();
            this.statePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.healthPB)).BeginInit();
            this.mapPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mapPB)).BeginInit();
            this.scorePanel.SuspendLayout();
            this.nextLevelPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // statePanel
            // 
            this.statePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.statePanel.Controls.Add(this.healthPB);
            this.statePanel.Controls.Add(this.pointsLabel);
            this.statePanel.Controls.Add(this.heathLabel);
            this.statePanel.Controls.Add(this.defenceLabel);
            this.statePanel.Controls.Add(this.attackLabel);
            this.statePanel.Controls.Add(this.speedLabel);
            this.statePanel.Controls.Add(this.healthLabel);
            this.statePanel.Location = new System.Drawing.Point(5, 5);
            this.statePanel.Name = "statePanel";
            this.statePanel.Size = new System.Drawing.Size(801, 75);
            this.statePanel.TabIndex = 0;
            // 
            // healthPB
            // 
            this.healthPB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.healthPB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.healthPB.Location = new System.Drawing.Point(600, 11);
            this.healthPB.Name = "healthPB";
            this.healthPB.Size = new System.Drawing.Size(180, 20);
            this.healthPB.TabIndex = 2;
            this.healthPB.TabStop = false;
            this.healthPB.Paint += new System.Windows.Forms.PaintEventHandler(this.healthPB_Paint);
            // 
            // pointsLabel
            // 
            this.pointsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.pointsLabel.Image = ((System.Drawing.Image)(resources.GetObject("pointsLabel.Image")));
            this.pointsLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pointsLabel.Location = new System.Drawing.Point(462, 11);
            this.pointsLabel.Name = "pointsLabel";
            this.pointsLabel.Size = new System.Drawing.Size(76, 43);
            this.pointsLabel.TabIndex = 1;
            this.pointsLabel.Text = "5";
            this.pointsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // heathLabel
            // 
            this.heathLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.heathLabel.Image = ((System.Drawing.Image)(resources.GetObject("heathLabel.Image")));
            this.heathLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.heathLabel.Location = new System.Drawing.Point(544, 7);
            this.heathLabel.Name = "heathLabel";
            this.heathLabel.Size = new System.Drawing.Size(53, 51);
            this.heathLabel.TabIndex = 1;
            this.heathLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // defenceLabel
            // 
            this.defenceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.defenceLabel.Image = ((System.Drawing.Image)(resources.GetObject("defenceLabel.Image")));
            this.defenceLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.defenceLabel.Location = new System.Drawing.Point(313, 15);
            this.defenceLabel.Name = "defenceLabel";
            this.defenceLabel.Size = new System.Drawing.Size(56, 34);
            this.defenceLabel.TabIndex = 1;
            this.defenceLabel.Text = "5";
            this.defenceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // attackLabel
            // 
            this.attackLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.attackLabel.Image = ((System.Drawing.Image)(resources.GetObject("attackLabel.Image")));
            this.attackLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.attackLabel.Location = new System.Drawing.Point(251, 15);
            this.attackLabel.Name = "attackLabel";
            this.attackLabel.Size = new System.Drawing.Size(56, 34);
            this.attackLabel.TabIndex = 1;
            this.attackLabel.Text = "5";
            this.attackLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // speedLabel
            // 
            this.speedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.speedLabel.Image = ((System.Drawing.Image)(resources.GetObject("speedLabel.Image")));
            this.speedLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.speedLabel.Location = new System.Drawing.Point(375, 15);
            this.speedLabel.Name = "speedLabel";
            this.speedLabel.Size = new System.Drawing.Size(56, 34);
            this.speedLabel.TabIndex = 1;
            this.speedLabel.Text = "5";
            this.speedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // healthLabel
            // 
            this.healthLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.healthLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.healthLabel.Location = new System.Drawing.Point(600, 34);
            this.healthLabel.Name = "healthLabel";
            this.healthLabel.Size = new System.Drawing.Size(180, 20);
            this.healthLabel.TabIndex = 0;
            this.healthLabel.Text = "100/100";
            this.healthLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // mapPanel
            // 
            this.mapPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mapPanel.Controls.Add(this.mapPB);
            this.mapPanel.Location = new System.Drawing.Point(5, 86);
            this.mapPanel.Name = "mapPanel";
            this.mapPanel.Size = new System.Drawing.Size(604, 604);
            this.mapPanel.TabIndex = 0;
            // 
            // mapPB
            // 
            this.mapPB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mapPB.Location = new System.Drawing.Point(0, 0);
            this.mapPB.Name = "mapPB";
            this.mapPB.Size = new System.Drawing.Size(600, 600);
            this.mapPB.TabIndex = 0;
            this.mapPB.TabStop = false;
            this.mapPB.Paint += new System.Windows.Forms.PaintEventHandler(this.mapPB_Paint);
            // 
            // inventoryPanel
            // 
            this.inventoryPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.inventoryPanel.Location = new System.Drawing.Point(613, 86);
            this.inventoryPanel.Name = "inventoryPanel";
            this.inventoryPanel.Size = new System.Drawing.Size(193, 284);
            this.inventoryPanel.TabIndex = 1;
            this.inventoryPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.inventoryPanel_Paint);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "ico11.ico");
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // scorePanel
            // 
            this.scorePanel.Controls.Add(this.exitLabel);
            this.scorePanel.Controls.Add(this.commonTimeLabel);
            this.scorePanel.Controls.Add(this.causedDamagesL);
            this.scorePanel.Controls.Add(this.suffDamagesL);
            this.scorePanel.Controls.Add(this.maxLevelL);
            this.scorePanel.Controls.Add(this.label1);
            this.scorePanel.Location = new System.Drawing.Point(245, 233);
            this.scorePanel.Name = "scorePanel";
            this.scorePanel.Size = new System.Drawing.Size(324, 227);
            this.scorePanel.TabIndex = 2;
            // 
            // exitLabel
            // 
            this.exitLabel.AutoSize = true;
            this.exitLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.exitLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.exitLabel.Location = new System.Drawing.Point(127, 179);
            this.exitLabel.Name = "exitLabel";
            this.exitLabel.Size = new System.Drawing.Size(66, 21);
            this.exitLabel.TabIndex = 2;
            this.exitLabel.Text = "Выход";
            this.exitLabel.Click += new System.EventHandler(this.exitLabel_Click);
            // 
            // commonTimeLabel
            // 
            this.commonTimeLabel.AutoSize = true;
            this.commonTimeLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.commonTimeLabel.Location = new System.Drawing.Point(24, 143);
            this.commonTimeLabel.Name = "commonTimeLabel";
            this.commonTimeLabel.Size = new System.Drawing.Size(113, 18);
            this.commonTimeLabel.TabIndex = 1;
            this.commonTimeLabel.Text = "Общее время:";
            // 
            // causedDamagesL
            // 
            this.causedDamagesL.AutoSize = true;
            this.causedDamagesL.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.causedDamagesL.Location = new System.Drawing.Point(24, 112);
            this.causedDamagesL.Name = "causedDamagesL";
            this.causedDamagesL.Size = new System.Drawing.Size(139, 18);
            this.causedDamagesL.TabIndex = 1;
            this.causedDamagesL.Text = "Нанесенный урон:";
            // 
            // suffDamagesL
            // 
            this.suffDamagesL.AutoSize = true;
            this.suffDamagesL.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.suffDamagesL.Location = new System.Drawing.Point(24, 83);
            this.suffDamagesL.Name = "suffDamagesL";
            this.suffDamagesL.Size = new System.Drawing.Size(157, 18);
            this.suffDamagesL.TabIndex = 1;
            this.suffDamagesL.Text = "Понесенные потери:";
            // 
            // maxLevelL
            // 
            this.maxLevelL.AutoSize = true;
            this.maxLevelL.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.maxLevelL.Location = new System.Drawing.Point(24, 53);
            this.maxLevelL.Name = "maxLevelL";
            this.maxLevelL.Size = new System.Drawing.Size(186, 18);
            this.maxLevelL.TabIndex = 1;
            this.maxLevelL.Text = "Максимальный уровень:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(64, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(197, 27);
            this.label1.TabIndex = 0;
            this.label1.Text = "Статистика игры";
            // 
            // OFD
            // 
            this.OFD.Filter = "Field games savings (*.fgs)|*.fgs|All files (*.*)|*.*";
            // 
            // SFD
            // 
            this.SFD.Filter = "Field games savings (*.fgs)|*.fgs|All files (*.*)|*.*";
            // 
            // nextLevelPanel
            // 
            this.nextLevelPanel.Controls.Add(this.continueLevel);
            this.nextLevelPanel.Controls.Add(this.saveLevelL);
            this.nextLevelPanel.Controls.Add(this.nextLevelCaption);
            this.nextLevelPanel.Location = new System.Drawing.Point(266, 283);
            this.nextLevelPanel.Name = "nextLevelPanel";
            this.nextLevelPanel.Size = new System.Drawing.Size(283, 126);
            this.nextLevelPanel.TabIndex = 3;
            // 
            // continueLevel
            // 
            this.continueLevel.AutoSize = true;
            this.continueLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.continueLevel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.continueLevel.Location = new System.Drawing.Point(143, 73);
            this.continueLevel.Name = "continueLevel";
            this.continueLevel.Size = new System.Drawing.Size(113, 21);
            this.continueLevel.TabIndex = 3;
            this.continueLevel.Text = "Продолжить";
            this.continueLevel.Click += new System.EventHandler(this.continueLevel_Click);
            // 
            // saveLevelL
            // 
            this.saveLevelL.AutoSize = true;
            this.saveLevelL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.saveLevelL.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.saveLevelL.Location = new System.Drawing.Point(27, 73);
            this.saveLevelL.Name = "saveLevelL";
            this.saveLevelL.Size = new System.Drawing.Size(99, 21);
            this.saveLevelL.TabIndex = 3;
            this.saveLevelL.Text = "Сохранить";
            this.saveLevelL.Click += new System.EventHandler(this.saveLevelL_Click);
            // 
            // nextLevelCaption
            // 
            this.nextLevelCaption.AutoSize = true;
            this.nextLevelCaption.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.nextLevelCaption.Location = new System.Drawing.Point(24, 22);
            this.nextLevelCaption.Name = "nextLevelCaption";
            this.nextLevelCaption.Size = new System.Drawing.Size(234, 27);
            this.nextLevelCaption.TabIndex = 1;
            this.nextLevelCaption.Text = "Уровень 1 пройден!";
            // 
            // codeText
            // 
            this.codeText.Enabled = false;
            this.codeText.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.codeText.Location = new System.Drawing.Point(613, 374);
            this.codeText.Multiline = true;
            this.codeText.Name = "codeText";
            this.codeText.Size = new System.Drawing.Size(193, 25);
            this.codeText.TabIndex = 4;
            // 
            // GameForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(815, 693);
            this.Controls.Add(this.codeText);
            this.Controls.Add(this.scorePanel);
            this.Controls.Add(this.nextLevelPanel);
            this.Controls.Add(this.inventoryPanel);
            this.Controls.Add(this.mapPanel);
            this.Controls.Add(this.statePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "GameForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Field game form";
            this.Load += new System.EventHandler(this.GameForm_Load);
            this.VisibleChanged += new System.EventHandler(this.GameForm_VisibleChanged);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GameForm_KeyUp);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GameForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GameForm_KeyDown);
            this.statePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.healthPB)).EndInit();
            this.mapPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mapPB)).EndInit();
            this.scorePanel.ResumeLayout(false);
            this.scorePanel.PerformLayout();
            this.nextLevelPanel.ResumeLayout(false);
            this.nextLevelPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
