/*
 * A timed on-screen note. Each Pulse lowers the remaining tick count by one and reports whether
 * any ticks remain, and Draw paints the red italic text at a fixed point only while ticks remain.
 */
using System.Drawing;

namespace FieldGame
{
    class Message : ITimerDependent
    {
        string _text;
        int _time;
        static Font MessageFont = new Font("Arial", 14f, FontStyle.Italic);
        /// <summary>
        /// Alpha 200 of 255 makes the gray backdrop partly see-through, and it is sized to the
        /// measured text.
        /// </summary>
        static Brush BGBrush = new SolidBrush(Color.FromArgb(200, Color.Gray));

        public Message(string text, int time)
        {
            _text = text;
            _time = time;
        }

        public bool CanPulse
        {
            get
            {
                return true;
            }
        }

        public bool Pulse()
        {
            if (_time > 0)
            {
                _time--;
            }
            return (_time > 0);
        }

        public void Draw(Graphics gr)
        {
            if (_time > 0)
            {
                PointF loc = new PointF(20, 550);
                SizeF size = gr.MeasureString(_text, MessageFont);
                gr.FillRectangle(BGBrush, new RectangleF(loc, size));
                gr.DrawString(_text, MessageFont, Brushes.Red, loc);
            }
        }
    }
}
