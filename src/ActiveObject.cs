/*
 * Abstract base for objects placed on the room's 20-pixel cell grid that draw themselves and take
 * timer pulses through ITimerDependent, plus shared static helpers for health colors and damage
 * estimates.
 */
using System;
using System.Drawing;

namespace FieldGame
{
  internal abstract class ActiveObject:ITimerDependent
  {
    protected Room _room;
    protected Image _image;
    protected Point _loc;
    protected Point _newLoc;

    public virtual void Draw(Graphics gr)
    {
      // Cell (3,2) maps to pixel (60,35); the 5-pixel upward shift applies only to this base
      // drawing, not to subclasses that override Draw.
      var r = new Rectangle(_loc.X * 20, _loc.Y * 20-5, 20, 20);
      gr.DrawImage(_image, r);
    }

    public abstract bool Pulse();


    public static Brush GetHealthBrush(int percent)
    {
      Brush healthBrush;
      if (percent >= 90) healthBrush = Brushes.Green;
      else if (percent >= 80) healthBrush = Brushes.LimeGreen;
      else if (percent >= 70) healthBrush = Brushes.YellowGreen;
      else if (percent >= 60) healthBrush = Brushes.Yellow;
      else if (percent >= 50) healthBrush = Brushes.Gold;
      else if (percent >= 40) healthBrush = Brushes.Orange;
      else if (percent >= 30) healthBrush = Brushes.OrangeRed;
      else healthBrush = Brushes.Red;
      return healthBrush;
    }

    public static int EstimateDamage(int A, int D, int dmg)
    {
      // The factor is e^(0.2·(A−D)): equal A and D keep dmg unchanged, while A−D=5 gives about
      // 2.718, so dmg 10 becomes 27 after truncation.
      float a = ((float) Math.Pow(Math.E, 0.2*(A - D)));
      return (int) (a*dmg);
    }

    #region Properties

    public Point Location
    {
      get { return _loc; }
    }

    public Room Room
    {
      get { return _room; }
    }

    #endregion
  }
}
