using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FieldGame
{
    public partial class MapEditorForm : Form
    {
        const int MapSize = 30;
        const string StartItem = "Старт робота";
        const string EndItem = "Финиш";
        static readonly Rectangle MapRect = new Rectangle(0, 0, MapSize, MapSize);

        Cell[,] cells;
        Point robotStart;
        Point robotEnd;

        public MapEditorForm()
        {
            InitializeComponent();
            cells = new Cell[MapSize, MapSize];
            for (int i = 0; i < MapSize; i++)
            {
                for (int j = 0; j < MapSize; j++)
                {
                    cells[i, j] = new EmptyCell(new Point(i, j));
                }
            }
            // One cell of each kind, listed by its own ToString; a click places a copy of it.
            cellList.Items.Add(new EmptyCell(Point.Empty));
            cellList.Items.Add(new WallCell(Point.Empty));
            cellList.Items.Add(new DoorCell(Point.Empty));
            cellList.Items.Add(new PortalCell(Point.Empty));
            foreach (MonsterType mt in Enum.GetValues(typeof(MonsterType)))
                cellList.Items.Add(new MonsterCell(mt, Point.Empty));
            foreach (DropTypes dt in Enum.GetValues(typeof(DropTypes)))
                cellList.Items.Add(new DropCell(dt, Point.Empty));
            cellList.Items.Add(StartItem);
            cellList.Items.Add(EndItem);
            cellList.SelectedIndex = 1;
            foreach (MonsterMoveDirection md in Enum.GetValues(typeof(MonsterMoveDirection)))
                moveDirCombo.Items.Add(md);
            moveDirCombo.SelectedIndex = 0;
        }

        #region Правка карты

        void mapPB_MouseClick(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X / 20, e.Y / 20);
            if (!MapRect.Contains(p))
                return;
            object item = cellList.SelectedItem;
            if (StartItem.Equals(item))
                robotStart = p;
            else if (EndItem.Equals(item))
                robotEnd = p;
            else
            {
                Cell c = (Cell)item;
                PortalCell pc = c as PortalCell;
                if (pc != null)
                    pc.Key = keyText.Text;
                // Only MonsterB reads the code, as the axis it patrols.
                MonsterCell mc = c as MonsterCell;
                if (mc != null)
                    mc.Code = (int)(MonsterMoveDirection)moveDirCombo.SelectedItem;
                cells[p.X, p.Y] = CopyCell(c, p);
            }
            mapPB.Invalidate();
        }

        void mapPB_MouseMove(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X / 20, e.Y / 20);
            if (MapRect.Contains(p))
                cellLabel.Text = string.Format("({0}, {1}) {2}", p.X, p.Y, cells[p.X, p.Y]);
        }

        /// <summary>
        /// Copies a cell through its own Save and Cell.FromStream, so each kind keeps its data.
        /// </summary>
        static Cell CopyCell(Cell c, Point p)
        {
            MemoryStream ms = new MemoryStream();
            c.Save(new BinaryWriter(ms));
            ms.Position = 0;
            return Cell.FromStream(new BinaryReader(ms), p.X, p.Y);
        }

        void MapEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close only hides the editor, so the welcome button shows the same one again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        #endregion

        #region Файлы карт

        void saveButton_Click(object sender, EventArgs e)
        {
            SFD.InitialDirectory = Path.Combine(Application.StartupPath, "Rooms");
            if (SFD.ShowDialog() == DialogResult.OK)
                SaveRoom(SFD.FileName);
        }

        /// <summary>
        /// Writes what Room.LoadFromFile reads: start X, Y and finish X, Y as Int32, then the cells;
        /// foreach runs over a [x, y] array with y fastest, so x is outer and y inner.
        /// </summary>
        void SaveRoom(string file)
        {
            FileStream fs = new FileStream(file, FileMode.Create);
            BinaryWriter bw = new BinaryWriter(fs);
            bw.Write(robotStart.X);
            bw.Write(robotStart.Y);
            bw.Write(robotEnd.X);
            bw.Write(robotEnd.Y);
            foreach (Cell c in cells)
                c.Save(bw);
            bw.Close();
            fs.Close();
        }

        void openButton_Click(object sender, EventArgs e)
        {
            OFD.InitialDirectory = Path.Combine(Application.StartupPath, "Rooms");
            if (OFD.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    OpenRoom(OFD.FileName);
                }
                catch (IOException)
                {
                    // EndOfStreamException for a truncated file, IOException for an unknown cell.
                    MessageBox.Show("Файл карты " + Path.GetFileName(OFD.FileName) +
                        " поврежден! Загрузка карты невозможна.",
                        "Map editor form", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        void OpenRoom(string file)
        {
            // Read in full before anything is replaced, so a damaged file keeps the map as it was.
            FileStream fs = new FileStream(file, FileMode.Open);
            BinaryReader br = new BinaryReader(fs);
            try
            {
                Point start = new Point(br.ReadInt32(), br.ReadInt32());
                Point end = new Point(br.ReadInt32(), br.ReadInt32());
                Cell[,] read = new Cell[MapSize, MapSize];
                for (int i = 0; i < MapSize; i++)
                {
                    for (int j = 0; j < MapSize; j++)
                    {
                        read[i, j] = Cell.FromStream(br, i, j);
                    }
                }
                robotStart = start;
                robotEnd = end;
                cells = read;
            }
            finally
            {
                br.Close();
                fs.Close();
            }
            mapPB.Invalidate();
        }

        #endregion

        #region Прорисовка

        /// <summary>
        /// Places the pictures as Room.Draw does: row by row, terrain other than floor 5 px up and
        /// left, monsters and the robot one cell plus 5 px up, the finish last, 10 px up and left.
        /// </summary>
        void mapPB_Paint(object sender, PaintEventArgs e)
        {
            Graphics gr = e.Graphics;
            for (int i = 0; i < MapSize; i++)
            {
                for (int j = 0; j < MapSize; j++)
                {
                    Cell c = cells[j, i];
                    Rectangle r = new Rectangle(j * 20, i * 20, 20, 20);
                    gr.DrawImage(Images.GetCellImage(CellTypes.Empty), r.Location);
                    if (c.Type == CellTypes.Wall || c.Type == CellTypes.Door || c.Type == CellTypes.Portal)
                        gr.DrawImage(Images.GetCellImage(c.Type), new Point(r.X - 5, r.Y - 5));
                    MonsterCell mc = c as MonsterCell;
                    if (mc != null)
                        gr.DrawImage(Images.GetMonsterImage(mc.MonsterType), new Point(r.X, r.Y - 25));
                    DropCell dc = c as DropCell;
                    if (dc != null)
                    {
                        gr.DrawImage(Images.GetCellImage(CellTypes.DropFloor), r);
                        gr.DrawImage(Images.GetImage(dc.DropType), r);
                    }
                    if (robotStart.X == j && robotStart.Y == i)
                        gr.DrawImage(Images.GetRobotImage(Direction.Right),
                            new Rectangle(r.X, r.Y - 25, 20, 40));
                }
            }
            gr.DrawImage(Images.GetCellImage(CellTypes.RobotEndPoint),
                new Point(robotEnd.X * 20 - 10, robotEnd.Y * 20 - 10));
        }

        #endregion
    }
}
