/*
 * Runs the game inside this form. Showing the form either starts a fresh robot or keeps one loaded
 * from a save, then reads the level file that matches the robot's level into a room. The timer
 * then advances the message, monsters, robot and active objects on each tick and repaints the map.
 * Keys and the mouse wheel become robot commands. Robot events refresh the stat and inventory
 * panels, open the next-level dialog, or lead to the score panel. The room and robot fields are
 * shared by all of these handlers, and the form is only driven after one of the two startup paths
 * has set the robot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using FieldGame.Properties;

namespace FieldGame
{
    public partial class GameForm : Form
    {
        /// <summary>
        /// Current level, replaced by each LoadLevel call; the tick and the U key use it without a
        /// null check, so they depend on a level having loaded.
        /// </summary>
        private Room room;
        /// <summary>
        /// Player state, replaced by StartGame or LoadGame; both attach the same three event
        /// handlers to the new instance.
        /// </summary>
        private Robot robot;
        /// <summary>
        /// Set by OpenGame so the next VisibleChanged skips starting a new game over the loaded
        /// one; that handler then clears it.
        /// </summary>
        private bool gameLoading;
        bool paused;
        /// <summary>
        /// Created empty in Load and replaced when a code is entered; the tick pulses it and the
        /// map paint draws it last.
        /// </summary>
        Message message;
        /// <summary>
        /// The tick invalidates the map only while this is false; the map paint resets it to false.
        /// </summary>
        bool isDrawing;
        
        public GameForm()
        {
            InitializeComponent(); 
            // The designer does not wire MouseWheel, so weapon cycling by wheel is attached here.
            this.MouseWheel += new MouseEventHandler(GameForm_MouseWheel);
        }

        #region Обновление панелей

        void UpdateStatePanel()
        {
            if (robot == null)
                return;
            healthLabel.Text = string.Format("{0}/{1}", robot.Health,
                                             robot.MaxHealth);
            healthLabel.ForeColor = robot.Invulnerable ? Color.Orange : Color.Black;
            healthPB.Invalidate();
            attackLabel.Text = robot.Attack.ToString();
            defenceLabel.Text = robot.Defence.ToString();
            // Shows 60 divided by the robot's Speed, so a larger Speed value displays as a smaller
            // number.
            speedLabel.Text = (60 / robot.Speed).ToString();
            pointsLabel.Text = robot.Points.ToString();
        }

        void UpdateInventory()
        {
            // Only invalidates; the slots are redrawn by inventoryPanel_Paint from the robot's
            // current tools.
            inventoryPanel.Invalidate();
        }

        #endregion

        #region Действия игрока

        void GameForm_Load(object sender, EventArgs e)
        {
            message = new Message("", 0);
        }

        /// <summary>
        /// Each time the form is shown, both overlay panels are hidden. A new game starts only if
        /// OpenGame has not already loaded a robot and its level.
        /// </summary>
        private void GameForm_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                scorePanel.Hide();
                nextLevelPanel.Hide();
                if (!gameLoading)
                {
                    StartGame();
                    LoadLevel();
                }
                gameLoading = false;
            }
        }

        /// <summary>
        /// A user close is cancelled. The first close during play stops the timer and shows the
        /// score. A close while the score is shown hides this form and brings the owner forward,
        /// which requires Owner to be set.
        /// </summary>
        private void GameForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                if (!scorePanel.Visible)
                    EndGame();
                else
                {
                    Owner.BringToFront();
                    Hide();
                }
            }
        }

        #endregion

        #region Доступ к игре

        void StartGame()
        {
            robot = new Robot();
            robot.ItemPicked += robot_ItemPicked;
            robot.RoomPassed += robot_RoomPassed;
            robot.StateChanged += robot_StateChanged;
            UpdateInventory();
            UpdateStatePanel();
        }

        /// <summary>
        /// The file name uses Level + 1, so a robot at level 0 loads Rooms\Level1.room under the
        /// startup folder. When no file exists, the score panel is shown and the timer is never
        /// started; this is how the game ends after the last level.
        /// </summary>
        void LoadLevel()
        {
            FileInfo file = new FileInfo(
                Path.Combine(
                    Application.StartupPath, 
                    string.Format(@"Rooms\Level{0}.room", robot.Level + 1)));
            if (file.Exists)
            {
                try
                {
                    room = Room.LoadFromFile(file.FullName);
                    robot.EnterRoom(room);
                    UpdateInventory();
                    // The timer starts only after the room loads and the robot enters it, so the
                    // tick never runs without a room during this path.
                    timer.Start();
                }
                catch (EndOfStreamException)
                {
                    MessageBox.Show(string.Format("Файл уровня {0} поврежден! Загрузка уровня невозможна.",
                        robot.Level + 1), "Field game form", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    Close();
                }
                
            }
            else
            {
                MessageBox.Show(string.Format("Файл уровня {0} не существует! Конец игры.",
                    robot.Level + 1), "Field game form", MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);
                ShowScore();
            }
        }

        private void NextLevelDlg()
        {
            // Uses robot.Level as it stands when the room-passed event fires.
            nextLevelCaption.Text = string.Format("Уровень {0} пройден!",
                robot.Level);
            nextLevelPanel.Show();
        }

        private void saveLevelL_Click(object sender, EventArgs e)
        {
            SaveGame();
        }

        /// <summary>
        /// Hides the dialog and loads the level for the robot's current level; LoadLevel restarts
        /// the timer stopped in robot_RoomPassed.
        /// </summary>
        private void continueLevel_Click(object sender, EventArgs e)
        {
            nextLevelPanel.Hide();
            LoadLevel();
        }

        private void ShowScore()
        {
            maxLevelL.Text = "Максимальный уровень: " + robot.Level;
            suffDamagesL.Text = "Понесенные потери: " + robot.SufferredDamages;
            causedDamagesL.Text = "Нанесенный урон: " + robot.CausedDamages;
            commonTimeLabel.Text = "Общее время: " + robot.CommonTime;
            scorePanel.BringToFront();
            scorePanel.Show();
        }

        private void EndGame()
        {
            timer.Stop();
            ShowScore();
        }

        /// <summary>
        /// Only the robot is written, not the room, and FileMode.Create overwrites an existing
        /// file. On load, the room is rebuilt from the level file for the saved level.
        /// </summary>
        void SaveGame()
        {
            SFD.InitialDirectory = Path.Combine(Application.StartupPath, "Saves");
            if (SFD.ShowDialog() == DialogResult.OK)
            {
                FileStream fs = new FileStream(SFD.FileName, FileMode.Create);
                BinaryWriter bw = new BinaryWriter(fs);
                robot.Save(bw);
                bw.Close();
                fs.Close();
            }
        }

        bool LoadGame()
        {
            OFD.InitialDirectory = Path.Combine(Application.StartupPath, "Saves");
            if (OFD.ShowDialog() == DialogResult.OK)
            {
                FileInfo fi = new FileInfo(OFD.FileName);
                // The comparison is exact and case-sensitive, so a file ending in .FGS is
                // rejected.
                if (fi.Extension != ".fgs")
                {
                    MessageBox.Show(
                        @"Неправильный формат файла! Сохраненные игры содержатся в файлах формата .fgs",
                        "Field game form", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                FileStream fs = new FileStream(fi.FullName, FileMode.Open);
                BinaryReader br = new BinaryReader(fs);
                try
                {
                    // EndOfStreamException derives from IOException, so a truncated save is also
                    // caught below. The finally block closes the reader and stream on every path
                    // out of the try.
                    robot = Robot.Load(br);
                    robot.ItemPicked += robot_ItemPicked;
                    robot.RoomPassed += robot_RoomPassed;
                    robot.StateChanged += robot_StateChanged;
                    UpdateInventory();
                    UpdateStatePanel();
                    // Returns true once the robot has loaded, even when LoadLevel ends in the
                    // score panel because the level file is missing.
                    LoadLevel();
                    return true;
                }
                catch (IOException)
                {
                    MessageBox.Show("Файл сохраненной игры " + fi.Name +
                        " поврежден! Загрузка уровня невозможна.",
                        "Field game form", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }
                finally
                {
                    br.Close();
                    fs.Close();
                }
            }
            return false;
        }

        /// <summary>
        /// Must be called before the form is shown. The flag it sets stops VisibleChanged from
        /// replacing the loaded robot and loading the level a second time.
        /// </summary>
        public bool OpenGame()
        {
            if (LoadGame())
            {
                gameLoading = true;
                return true;
            }
            return false;
        }

        #endregion

        #region Прорисовка

        /// <summary>
        /// The drawing order gives the layering: room, robot, pause overlay, then message on top.
        /// The 400×200 overlay at (100, 200) leaves 100 pixels on each side of the 600-pixel-wide
        /// map and 200 above and below it.
        /// </summary>
        void mapPB_Paint(object sender, PaintEventArgs e)
        { 
            if (room != null)
                room.Draw(e.Graphics);
            if (robot != null)
                robot.Draw(e.Graphics);
            if (paused)
                e.Graphics.DrawImage(Images.GetImage(Modes.Pause),
                    new Rectangle(100, 200, 400, 200));
            message.Draw(e.Graphics);
            isDrawing = false;
        }

        void inventoryPanel_Paint(object sender, PaintEventArgs e)
        {
            if (robot == null)
                return;
            // Slots are 32-pixel icons on a 40-pixel pitch starting at 5. The outer loop runs over
            // rows, using the panel height as its bound, and the inner loop over columns; the
            // painting stops when the tools run out.
            IEnumerator<ToolTypes> etor = 
                robot.GetToolCollection();
            etor.Reset();
            // With the 193×284 panel, rows run at i = 5, 45 … 245 (seven rows, bound 247) and
            // columns at j = 5, 45, 85, 125 (four columns, bound 156). That gives at most 28
            // visible tools.
            for (int i = 5; i < inventoryPanel.Height - 37; i += 40)
            {
                for (int j = 5; j < inventoryPanel.Width - 37; j += 40)
                {
                    if (!etor.MoveNext()) 
                        return;
                    e.Graphics.DrawImage(
                        Images.GetImage(etor.Current),
                        new Rectangle(j, i, 32, 32));
                    if (robot.CurrentWeapon == etor.Current)
                        e.Graphics.DrawRectangle( Pens.Red, 
                            new Rectangle(j, i, 32, 32));
                }
            }
        }

        void healthPB_Paint(object sender, PaintEventArgs e)
        {
            // Float arithmetic keeps the bar from truncating to zero. For example, Health 50 of
            // MaxHealth 100 gives 50 percent for the brush and a bar 90 pixels wide in the
            // 180-pixel box.
            int percent = (int)(robot.Health * 100f / robot.MaxHealth);
            Brush brush = ActiveObject.GetHealthBrush(percent);
            Rectangle rect =
                new Rectangle(0, 0, 
                    (int)((float)robot.Health * healthPB.Width / robot.MaxHealth),
                    healthPB.Height);
            e.Graphics.FillRectangle(brush, rect);
        }

        #endregion

        #region Управление

        /// <summary>
        /// The designer sets KeyPreview, so these keys reach the form even when a child control has
        /// focus. Pause toggles even while a code is being typed, and every other key is ignored
        /// while paused.
        /// </summary>
        private void GameForm_KeyDown(Object sender, KeyEventArgs e)
        {
            if (robot == null)
                return;
            if (e.KeyCode == Keys.Pause)
            {
                paused = !paused;
                return;
            }
            if (paused)
                return;
            // Enter first enables the code box. A second Enter sends its text to TryCode, shows
            // the result as a message and disables the box again. After that, the Enter key
            // matches no case below.
            if (e.KeyCode == Keys.Enter)
            {
                if (codeText.Enabled)
                {
                    this.message = new Message(robot.TryCode(codeText.Text), 20); 
                    mapPB.Focus();
                    codeText.Enabled = false;
                    codeText.Text = "";
                }
                else
                {
                    codeText.Enabled = true;
                    codeText.Focus();
                }
            }
            if (codeText.Enabled)
                return;
            // Ctrl+Shift is tested before Shift alone, so Ctrl+Shift+arrow queues three attacks in
            // that direction instead of shooting.
            if (e.Shift && e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.Left:
                        robot.AddCombo(
                            new AttackCombo(Direction.Left),
                            new AttackCombo(Direction.Left),
                            new AttackCombo(Direction.Left));
                        break;
                    case Keys.Right:
                        robot.AddCombo(
                            new AttackCombo(Direction.Right),
                            new AttackCombo(Direction.Right),
                            new AttackCombo(Direction.Right));
                        break;
                    case Keys.Up:
                        robot.AddCombo(
                            new AttackCombo(Direction.Up),
                            new AttackCombo(Direction.Up),
                            new AttackCombo(Direction.Up));
                        break;
                    case Keys.Down:
                        robot.AddCombo(
                            new AttackCombo(Direction.Down),
                            new AttackCombo(Direction.Down),
                            new AttackCombo(Direction.Down));
                        break;
                }
            }
            else if (e.Shift)
            {
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        robot.Shoot(Direction.Up);
                        break;
                    case Keys.Down:
                        robot.Shoot(Direction.Down);
                        break;
                    case Keys.Left:
                        robot.Shoot(Direction.Left);
                        break;
                    case Keys.Right:
                        robot.Shoot(Direction.Right);
                        break;
                }
            }
            else
            {
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        robot.MoveUp();
                        break;
                    case Keys.Down:
                        robot.MoveDown();
                        break;
                    case Keys.Left:
                        robot.MoveLeft();
                        break;
                    case Keys.Right:
                        robot.MoveRight();
                        break;
                    case Keys.PageDown: 
                        robot.SelectNextWeapon();
                        UpdateInventory();
                        break;
                    case Keys.PageUp: 
                        robot.SelectPreviousWeapon();
                        UpdateInventory();
                        break;
                    case Keys.W: 
                        robot.Shoot(Direction.Up);
                        break;
                    case Keys.S: 
                        robot.Shoot(Direction.Down);
                        break;
                    case Keys.A: 
                        robot.Shoot(Direction.Left);
                        break;
                    case Keys.D: 
                        robot.Shoot(Direction.Right);
                        break;
                    case Keys.U: 
                        // The portal is used only when the robot stands on a portal cell of the
                        // current room.
                        Cell cell = room.GetCell(robot.Location);
                        if (cell.Type == CellTypes.Portal)
                            robot.UsePortal();
                        break;
                    case Keys.B: 
                        if (robot != null)
                            robot.UseBomb();
                        break;
                    // Delete queues a four-step combo that goes up, right, down, then left; Escape
                    // clears the queued combo.
                    case Keys.Delete: 
                        robot.AddCombo(new AttackCombo(Direction.Up),
                           new AttackCombo(Direction.Right),
                           new AttackCombo(Direction.Down),
                           new AttackCombo(Direction.Left));
                        break;
                    case Keys.Escape: 
                        robot.ClearCombo();
                        break;
                }
            }
        }

        private void GameForm_KeyUp(object sender, KeyEventArgs e)
        {
        }

        void GameForm_MouseWheel(object sender, MouseEventArgs e)
        {
            if (robot == null)
                return;
            if (paused)
                return;
            // Scrolling down (negative delta) moves to the next weapon, and scrolling up moves to
            // the previous one.
            if (e.Delta < 0)
                robot.SelectNextWeapon();
            else
                robot.SelectPreviousWeapon();
            UpdateInventory();
        }

        #endregion

        #region Событийная обработка

        /// <summary>
        /// The message pulses even while paused, and the map is invalidated every tick, so the
        /// pause overlay still appears. Monsters move before the robot, and active objects move
        /// after it. When Pulse returns false the game ends, but the active objects still advance
        /// on that tick.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            message.Pulse();
            if (!paused)
            {
                room.PulseMonsters();
                if (!robot.Pulse())
                {
                    EndGame();
                }
                room.PulseActiveObjects();
            }
            if (!isDrawing)
            {
                mapPB.Invalidate();
            }
        }

        #endregion

        void robot_ItemPicked(object sender, EventArgs e)
        {
            UpdateInventory();
            UpdateStatePanel();
        }

        /// <summary>
        /// The timer stops so the level is frozen behind the next-level dialog until Continue loads
        /// the following room.
        /// </summary>
        void robot_RoomPassed(object sender, EventArgs e)
        {
            timer.Stop();
            NextLevelDlg();
        }

        void robot_StateChanged(object sender, EventArgs e)
        {
            UpdateStatePanel();
        }

        private void PerformCombo()
        {
        }

        /// <summary>
        /// Close runs through the FormClosing handler, which cancels it and decides between ending
        /// the game and hiding the form.
        /// </summary>
        private void exitLabel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
