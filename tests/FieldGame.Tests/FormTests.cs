/*
 * Drives the game form as a player would, through the welcome form's buttons, key presses, timer
 * ticks and private handlers, and checks the robot's state, label texts and single pixels of
 * painted bitmaps. Private fields are read by name with Get and handlers are invoked by name with
 * Call. Paint renders one handler into a bitmap of the given size, and IsColour tests one pixel of
 * it. Each new game has its timer stopped, so the loop advances only when Tick is called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static FieldGame.Tests.Helpers;

namespace FieldGame.Tests
{
    /// <summary>
    /// The game form as WelcomeForm makes and owns it; its timer is stopped and ticked by the test.
    /// </summary>
    public class FormTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets a fresh welcome form and,
        /// with it, a fresh game form.
        /// </summary>
        readonly WelcomeForm welcome = new WelcomeForm();
        readonly GameForm game;

        public FormTests()
        {
            welcome.Show();
            game = Get<GameForm>(welcome, "gameForm");
        }

        /// <summary>
        /// xUnit calls this after each test; the game form is disposed before the welcome form that
        /// holds it.
        /// </summary>
        public void Dispose()
        {
            game.Dispose();
            welcome.Dispose();
        }

        /// <summary>
        /// Starts a game through the welcome button and stops the timer the click started. It then
        /// returns the robot the form holds after the click, which is a new object for each new
        /// game.
        /// </summary>
        Robot NewGame()
        {
            Get<Button>(welcome, "gameButton").PerformClick();
            Get<Timer>(game, "timer").Stop();
            return Get<Robot>(game, "robot");
        }

        [Fact]
        public void NewGameLoadsLevelOneRunsTheLoopAndDrawsTheMapAndPanels()
        {
            // The test checks that the click started the timer before stopping it, since NewGame
            // would stop it unseen.
            Get<Button>(welcome, "gameButton").PerformClick();
            Assert.True(game.Visible);
            Assert.True(Get<Timer>(game, "timer").Enabled);
            Get<Timer>(game, "timer").Stop();
            Robot robot = Get<Robot>(game, "robot");
            // (7, 14) is the level's MonsterA; one tick must move it, so a tick also pulses the
            // monsters.
            Monster a = Get<Room>(game, "room").FindMonster(new Point(7, 14));
            Assert.Equal(new Point(2, 2), robot.Location);
            Tick(game, 1);
            Assert.NotEqual(new Point(7, 14), a.Location);
            Assert.Equal("100/100", Get<Label>(game, "healthLabel").Text);
            Assert.Equal("1", Get<Label>(game, "attackLabel").Text);
            Assert.Equal("1", Get<Label>(game, "defenceLabel").Text);
            Assert.Equal("30", Get<Label>(game, "speedLabel").Text);
            Assert.Equal("0", Get<Label>(game, "pointsLabel").Text);
            Assert.True(IsColour(Paint(game, "mapPB_Paint", 600, 600), 50, 30, Color.RoyalBlue));
            Assert.True(IsColour(Paint(game, "healthPB_Paint", 180, 20), 170, 10, Color.Green));
            Bitmap inventory = Paint(game, "inventoryPanel_Paint", 193, 284);
            Assert.True(IsColour(inventory, 20, 20, Color.SaddleBrown));
            // Red at x 5 is the frame around the first inventory slot, because the bow is the
            // current weapon.
            Assert.True(IsColour(inventory, 5, 20, Color.Red));
        }

        [Fact]
        public void ShootKeysQueueShotsAndEscapeClearsThem()
        {
            Robot robot = NewGame();
            List<Combo> combo = Get<List<Combo>>(robot, "_combo");
            // Two D presses and a Shift+Up leave exactly two queued shots, right then up. The list
            // is compared item by item, so AttackCombo values must compare equal by direction.
            Key(game, Keys.D);
            Key(game, Keys.D);
            Key(game, Keys.Shift | Keys.Up);
            Assert.Equal(new Combo[] { new AttackCombo(Direction.Right), new AttackCombo(Direction.Up) }, combo);
            Key(game, Keys.Control | Keys.Shift | Keys.Left);
            Key(game, Keys.Delete);
            Assert.Equal(new Combo[] { new AttackCombo(Direction.Left), new AttackCombo(Direction.Left),
                new AttackCombo(Direction.Left), new AttackCombo(Direction.Up), new AttackCombo(Direction.Right),
                new AttackCombo(Direction.Down), new AttackCombo(Direction.Left) }, combo.GetRange(2, 7));
            // Escape empties the same list object that was read before the presses.
            Key(game, Keys.Escape);
            Assert.Empty(combo);
        }

        [Fact]
        public void WeaponKeysSwitchToThePickedFireBallAndTheRedFrameFollows()
        {
            Robot robot = NewGame();
            Key(game, Keys.PageDown);
            Assert.Equal(ToolTypes.Bow, robot.CurrentWeapon);
            // With only the bow owned, PageDown keeps the bow. Once the fireball is owned,
            // PageDown selects it and the red frame moves from x 5 to x 45.
            robot.TryCode("get fireball");
            Key(game, Keys.PageDown);
            Assert.Equal(ToolTypes.FireBall, robot.CurrentWeapon);
            Bitmap inventory = Paint(game, "inventoryPanel_Paint", 193, 284);
            Assert.True(IsColour(inventory, 45, 20, Color.Red));
            Assert.False(IsColour(inventory, 5, 20, Color.Red));
            // The wheel handler, called with a positive delta of 120, steps back to the bow.
            Call(game, "GameForm_MouseWheel", game, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
            Assert.Equal(ToolTypes.Bow, robot.CurrentWeapon);
        }

        [Fact]
        public void PauseStopsTheGameAndShowsThePausePicture()
        {
            Robot robot = NewGame();
            // While paused, a Right press and three ticks leave the robot on its start cell, and
            // the pause colour covers the map's centre.
            Key(game, Keys.Pause);
            Key(game, Keys.Right);
            Tick(game, 3);
            Assert.Equal(new Point(2, 2), robot.Location);
            Assert.True(IsColour(Paint(game, "mapPB_Paint", 600, 600), 300, 300, Color.DarkSlateGray));
            // A second Pause resumes, and the next Right press moves one cell on the very first
            // tick.
            Key(game, Keys.Pause);
            Key(game, Keys.Right);
            Tick(game, 1);
            Assert.Equal(new Point(3, 2), robot.Location);
        }

        [Fact]
        public void EnterOpensTheCodeBoxAndTheSecondEnterRunsTheCode()
        {
            Robot robot = NewGame();
            TextBox codeText = Get<TextBox>(game, "codeText");
            // The Right press made while the code box is open never reaches the robot: the tick
            // after the code runs still finds it at (2, 2).
            Key(game, Keys.Enter);
            Assert.True(codeText.Enabled);
            codeText.Text = "life 50";
            Key(game, Keys.Right);
            // The second Enter runs the typed code, then disables and empties the box. It also
            // shows the new maximum in the health label and puts the code's answer into the form's
            // message.
            Key(game, Keys.Enter);
            Assert.False(codeText.Enabled);
            Assert.Equal("", codeText.Text);
            Assert.Equal(50, robot.MaxHealth);
            Assert.Equal("50/50", Get<Label>(game, "healthLabel").Text);
            Assert.Equal("Новый максимум жизни: 50", Get<string>(Get<Message>(game, "message"), "_text"));
            Tick(game, 1);
            Assert.Equal(new Point(2, 2), robot.Location);
        }

        [Fact]
        public void FinishedLevelOffersTheNextAndTheLastEndsWithStatistics()
        {
            Robot robot = NewGame();
            // The exit code sends the robot to the finish, and two ticks are enough to show the
            // next-level panel.
            robot.TryCode("exit");
            Tick(game, 2);
            Assert.True(Get<Panel>(game, "nextLevelPanel").Visible);
            Assert.Equal("Уровень 1 пройден!", Get<Label>(game, "nextLevelCaption").Text);
            Call(game, "continueLevel_Click", game, EventArgs.Empty);
            // Continuing loads level 2, whose finish is at (6, 2); the timer is stopped again so
            // ticks stay under the test's control.
            Get<Timer>(game, "timer").Stop();
            Assert.Equal(2, robot.Level);
            Assert.Equal(new Point(6, 2), Get<Room>(game, "room").RobotEndLocation);
            robot.TryCode("exit");
            Tick(game, 2);
            Assert.Equal("Уровень 2 пройден!", Get<Label>(game, "nextLevelCaption").Text);
            // Dialogs collects the text of each message box shown inside its scope. With no level
            // 3 file the game ends, and the statistics report level 2 as the maximum.
            using (Dialogs dialogs = new Dialogs(null, null))
            {
                Call(game, "continueLevel_Click", game, EventArgs.Empty);
                Assert.Equal(new[] { "Файл уровня 3 не существует! Конец игры." }, dialogs.Messages);
            }
            Assert.True(Get<Panel>(game, "scorePanel").Visible);
            Assert.Equal("Максимальный уровень: 2", Get<Label>(game, "maxLevelL").Text);
        }

        [Fact]
        public void SaveOnTheLevelPanelWritesTheRobot()
        {
            Robot robot = NewGame();
            robot.TryCode("get fireball");
            robot.TryCode("exit");
            Tick(game, 2);
            string file = TempFile(".fgs");
            using (new Dialogs(Get<SaveFileDialog>(game, "SFD"), file))
                Call(game, "saveLevelL_Click", game, EventArgs.Empty);
            // The robot read back holds level 1, the finish cell it stood on, and the fireball,
            // which SelectNextWeapon can pick only when it is owned.
            using (BinaryReader br = new BinaryReader(File.OpenRead(file)))
            {
                Robot saved = Robot.Load(br);
                Assert.Equal(1, saved.Level);
                Assert.Equal(new Point(25, 25), saved.Location);
                saved.SelectNextWeapon();
                Assert.Equal(ToolTypes.FireBall, saved.CurrentWeapon);
            }
        }

        [Fact]
        public void OpenGameRestoresTheRobotAndLoadsTheLevelAfterItsLast()
        {
            Robot played = Enter(1);
            played.TryCode("get shield");
            played.SufferDamage(30);
            string file = TempFile(".fgs");
            using (BinaryWriter bw = new BinaryWriter(File.Create(file)))
                played.Save(bw);
            // Opening the file through the welcome button shows the game with the saved health of
            // 70. It loads level 2, the level after the one the robot was saved on.
            using (new Dialogs(Get<OpenFileDialog>(game, "OFD"), file))
                Get<Button>(welcome, "openGameButton").PerformClick();
            Get<Timer>(game, "timer").Stop();
            Assert.True(game.Visible);
            Robot robot = Get<Robot>(game, "robot");
            Assert.Equal(2, robot.Level);
            Assert.Equal(70, robot.Health);
            Assert.Equal(new Point(6, 2), Get<Room>(game, "room").RobotEndLocation);
            Assert.Equal("70/100", Get<Label>(game, "healthLabel").Text);
        }

        [Fact]
        public void OpenGameRefusesAnotherExtensionAndADamagedFile()
        {
            string other = TempFile(".txt");
            File.WriteAllText(other, "text");
            string damaged = TempFile(".fgs");
            // The .txt file is refused for its extension and the six-byte .fgs file is reported as
            // damaged; each gives its own message, and neither shows the game.
            File.WriteAllBytes(damaged, new byte[6]);
            List<string> messages = new List<string>();
            foreach (string file in new[] { other, damaged })
            {
                using (Dialogs dialogs = new Dialogs(Get<OpenFileDialog>(game, "OFD"), file))
                {
                    Get<Button>(welcome, "openGameButton").PerformClick();
                    messages.AddRange(dialogs.Messages);
                }
            }
            Assert.False(game.Visible);
            Assert.Equal(new[] {
                "Неправильный формат файла! Сохраненные игры содержатся в файлах формата .fgs",
                "Файл сохраненной игры " + Path.GetFileName(damaged) + " поврежден! Загрузка уровня невозможна." },
                messages);
        }

        [Fact]
        public void DeathOrClosingShowsTheStatisticsAndClosingAgainReturnsToTheWelcome()
        {
            Robot robot = NewGame();
            // A loss of 100 takes all of the starting health. One tick then shows the statistics
            // with that loss and a total time of zero.
            robot.SufferDamage(100);
            Tick(game, 1);
            Assert.True(Get<Panel>(game, "scorePanel").Visible);
            Assert.Equal("Понесенные потери: 100", Get<Label>(game, "suffDamagesL").Text);
            Assert.Equal("Общее время: 0 ч 0 мин 0 сек", Get<Label>(game, "commonTimeLabel").Text);
            game.Close();
            Assert.False(game.Visible);

            Robot next = NewGame();
            Assert.NotSame(robot, next);
            Assert.Equal(100, next.Health);
            Assert.False(Get<Panel>(game, "scorePanel").Visible);
            // The timer is restarted so that this close happens mid-game. That close stops the
            // timer and shows the statistics instead of hiding the form; only the exit label hides
            // it.
            Get<Timer>(game, "timer").Start();
            game.Close();
            Assert.True(game.Visible);
            Assert.False(Get<Timer>(game, "timer").Enabled);
            Assert.Equal("Максимальный уровень: 1", Get<Label>(game, "maxLevelL").Text);
            Call(game, "exitLabel_Click", game, EventArgs.Empty);
            Assert.False(game.Visible);
        }
    }
}
