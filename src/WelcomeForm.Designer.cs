namespace FieldGame
{
    partial class WelcomeForm
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.mapEdButton = new System.Windows.Forms.Button();
            this.gameButton = new System.Windows.Forms.Button();
            this.openGameButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mapEdButton
            // 
            this.mapEdButton.Location = new System.Drawing.Point(76, 154);
            this.mapEdButton.Name = "mapEdButton";
            this.mapEdButton.Size = new System.Drawing.Size(140, 40);
            this.mapEdButton.TabIndex = 2;
            this.mapEdButton.Text = "Редактор карт";
            this.mapEdButton.UseVisualStyleBackColor = true;
            this.mapEdButton.Click += new System.EventHandler(this.mapEdButton_Click);
            // 
            // gameButton
            // 
            this.gameButton.Location = new System.Drawing.Point(76, 28);
            this.gameButton.Name = "gameButton";
            this.gameButton.Size = new System.Drawing.Size(140, 40);
            this.gameButton.TabIndex = 0;
            this.gameButton.Text = "Новая игра";
            this.gameButton.UseVisualStyleBackColor = true;
            this.gameButton.Click += new System.EventHandler(this.gameButton_Click);
            // 
            // openGameButton
            // 
            this.openGameButton.Location = new System.Drawing.Point(76, 87);
            this.openGameButton.Name = "openGameButton";
            this.openGameButton.Size = new System.Drawing.Size(140, 40);
            this.openGameButton.TabIndex = 1;
            this.openGameButton.Text = "Открыть игру";
            this.openGameButton.UseVisualStyleBackColor = true;
            this.openGameButton.Click += new System.EventHandler(this.openGameButton_Click);
            // 
            // WelcomeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 234);
            this.Controls.Add(this.openGameButton);
            this.Controls.Add(this.gameButton);
            this.Controls.Add(this.mapEdButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "WelcomeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Field game 1.5";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button mapEdButton;
        private System.Windows.Forms.Button gameButton;
        private System.Windows.Forms.Button openGameButton;
    }
}
