/*
 * Start window that creates one map editor and one game window when it opens, owned by this form,
 * and reuses them on each button click. The open-game button shows the game window only when
 * OpenGame reports success.
 */
using System;
using System.Windows.Forms;

namespace FieldGame
{
    public partial class WelcomeForm : Form
    {
        MapEditorForm mapEditor;
        GameForm gameForm;

        public WelcomeForm()
        {
            InitializeComponent();
            mapEditor = new MapEditorForm();
            this.AddOwnedForm(mapEditor);
            gameForm = new GameForm();
            this.AddOwnedForm(gameForm);
        }

        private void mapEdButton_Click(object sender, EventArgs e)
        {
            mapEditor.Show();
        }

        private void gameButton_Click(object sender, EventArgs e)
        {
            gameForm.Show();
        }

        private void openGameButton_Click(object sender, EventArgs e)
        {
            if (gameForm.OpenGame())
            {
                gameForm.Show();
            }
        }
    }
}
