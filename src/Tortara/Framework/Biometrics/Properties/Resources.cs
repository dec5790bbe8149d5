using System.Drawing;
using System.Drawing.Drawing2D;

namespace Tortara.Framework.Biometrics.Properties
{
    /// <summary>
    /// The part's resources. Its picture of the two hands is not in the repository, so MethaHands
    /// draws one: two palms whose ten fingertips sit under the finger radio buttons of
    /// DigitalPersonaFingerEnrollment (the picture is 426 x 356 and shown unscaled there).
    /// </summary>
    internal class Resources
    {
        private static readonly Point[] FingerTips =
        {
            new Point(20, 102), new Point(53, 56), new Point(92, 33), new Point(131, 52), new Point(200, 166),
            new Point(230, 166), new Point(301, 52), new Point(338, 33), new Point(379, 56), new Point(413, 102)
        };

        internal static Bitmap MethaHands
        {
            get
            {
                Bitmap hands = new Bitmap(426, 356);
                using (Graphics g = Graphics.FromImage(hands))
                using (Pen finger = new Pen(Color.BurlyWood, 26) { StartCap = LineCap.Round, EndCap = LineCap.Round })
                using (Brush palm = new SolidBrush(Color.BurlyWood))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.Clear(Color.White);
                    for (int i = 0; i < FingerTips.Length; i++)
                    {
                        Point palmCentre = i < 5 ? new Point(105, 245) : new Point(321, 245);
                        g.DrawLine(finger, new Point((palmCentre.X + FingerTips[i].X) / 2, (palmCentre.Y + FingerTips[i].Y) / 2 + 20), FingerTips[i]);
                    }
                    g.FillEllipse(palm, 40, 170, 130, 170);
                    g.FillEllipse(palm, 256, 170, 130, 170);
                }
                return hands;
            }
        }
    }
}
