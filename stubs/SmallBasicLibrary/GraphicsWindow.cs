// Stands in for the runtime library that the program calls: its drawing window, a Windows Forms
// form on a thread of its own. What is drawn is kept as a frame that the form paints whole.
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library {
    public static class GraphicsWindow {
        internal sealed class Shape {
            internal PointF[] Points;
            internal string Text;
        }

        internal static Form Form;
        internal static Thread Thread;
        internal static System.Windows.Forms.Timer Ticker;
        internal static readonly List<Shape> Frame = new List<Shape>();
        private static SmallBasicCallback keyDown;

        public static Primitive LastKey { get; private set; }

        public static Primitive Width {
            set { Run(() => Form.ClientSize = new Size((int)value.Number, Form.ClientSize.Height)); }
        }

        public static Primitive Height {
            set { Run(() => Form.ClientSize = new Size(Form.ClientSize.Width, (int)value.Number)); }
        }

        // Each handler added replaces the one before it, so a key press runs one handler once.
        public static event SmallBasicCallback KeyDown {
            add { keyDown = value; }
            remove { if (keyDown == value) keyDown = null; }
        }

        public static void Show() {
            var shown = new ManualResetEvent(false);
            Frame.Clear();
            Thread = new Thread(() => {
                Form = new Form { BackColor = Color.WhiteSmoke };
                Ticker = new System.Windows.Forms.Timer();
                Ticker.Tick += (sender, e) => Timer.Handler?.Invoke();
                Form.FormClosed += (sender, e) => Ticker.Dispose();
                Form.Shown += (sender, e) => shown.Set();
                Form.Paint += (sender, e) => {
                    foreach (var shape in Frame) {
                        if (shape.Text == null) e.Graphics.DrawLine(Pens.Black, shape.Points[0], shape.Points[1]);
                        else e.Graphics.DrawString(shape.Text, Form.Font, Brushes.Black, shape.Points[0]);
                    }
                };
                Form.KeyDown += (sender, e) => {
                    LastKey = e.KeyCode.ToString();
                    keyDown?.Invoke();
                };
                Application.Run(Form);
            });
            Thread.SetApartmentState(ApartmentState.STA);
            Thread.Start();
            shown.WaitOne();
        }

        public static void Clear() => Draw(Frame.Clear);

        public static void DrawLine(Primitive x1, Primitive y1, Primitive x2, Primitive y2) =>
            Draw(() => Frame.Add(new Shape { Points = new[] { new PointF((float)x1.Number, (float)y1.Number), new PointF((float)x2.Number, (float)y2.Number) } }));

        public static void DrawText(Primitive x, Primitive y, Primitive text) =>
            Draw(() => Frame.Add(new Shape { Points = new[] { new PointF((float)x.Number, (float)y.Number) }, Text = text.ToString() }));

        // Changes the frame on the form's thread. The form repaints once that thread is free
        // again, so a frame drawn on it shows whole.
        private static void Draw(MethodInvoker change) => Run(() => {
            change();
            Form.Invalidate();
        });

        // Runs the action on the form's thread.
        internal static void Run(MethodInvoker action) {
            if (Form.InvokeRequired) Form.Invoke(action);
            else action();
        }
    }
}
