using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The game keeps its robot in the static Room.Robot, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FieldGame.Tests
{
    static class Helpers
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static string RoomFile(int level)
        {
            return Path.Combine(Application.StartupPath, "Rooms", "Level" + level + ".room");
        }

        public static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
        }

        /// <summary>
        /// The shipped level loaded and entered by a new robot, as GameForm.LoadLevel does.
        /// </summary>
        public static Robot Enter(int level)
        {
            Robot robot = new Robot();
            robot.EnterRoom(Room.LoadFromFile(RoomFile(level)));
            return robot;
        }

        /// <summary>
        /// The robot's part of GameForm.timer_Tick, without the monsters.
        /// </summary>
        public static void Pulse(Robot robot, int times)
        {
            for (int i = 0; i < times; i++)
            {
                robot.Pulse();
                robot.Room.PulseActiveObjects();
            }
        }

        public static void Walk(Robot robot, Direction dir, int steps)
        {
            for (int i = 0; i < steps; i++)
            {
                switch (dir)
                {
                    case Direction.Up: robot.MoveUp(); break;
                    case Direction.Down: robot.MoveDown(); break;
                    case Direction.Left: robot.MoveLeft(); break;
                    case Direction.Right: robot.MoveRight(); break;
                }
                Pulse(robot, 2);
            }
        }

        public static T Get<T>(object obj, string field)
        {
            Type t = obj.GetType();
            while (t.GetField(field, Any) == null)
                t = t.BaseType;
            return (T)t.GetField(field, Any).GetValue(obj);
        }

        public static object Call(object obj, string method, params object[] args)
        {
            return obj.GetType().GetMethod(method, Any).Invoke(obj, args);
        }

        public static void Key(GameForm game, Keys keys)
        {
            Call(game, "GameForm_KeyDown", game, new KeyEventArgs(keys));
        }

        public static void Tick(GameForm game, int times)
        {
            for (int i = 0; i < times; i++)
                Call(game, "timer_Tick", game, EventArgs.Empty);
        }

        /// <summary>
        /// Runs a control's Paint handler on a bitmap, to read back what it draws.
        /// </summary>
        public static Bitmap Paint(object form, string handler, int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
                Call(form, handler, form, new PaintEventArgs(g, new Rectangle(0, 0, width, height)));
            return bmp;
        }

        public static bool IsColour(Bitmap bmp, int x, int y, Color c)
        {
            return bmp.GetPixel(x, y).ToArgb() == c.ToArgb();
        }
    }

    /// <summary>
    /// Answers the modal dialogs that open while it lives, as a user would under Mono: a file
    /// dialog gets the file name typed and its button pressed, a message box is closed and its
    /// text kept.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 100 };
        public readonly List<string> Messages = new List<string>();

        public Dialogs(FileDialog dialog, string file)
        {
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (!f.Modal || !f.Visible)
                        continue;
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        Messages.Add((string)text.GetValue(f));
                        f.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        Helpers.Get<Control>(dialog, "fileNameComboBox").Text = file;
                        Helpers.Get<Button>(dialog, "openSaveButton").PerformClick();
                    }
                    return;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
