using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Tallatix.WizardFramework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tallatix.Tests
{
    /// <summary>
    /// Drives controls as the window system would: the protected On… handlers receive the mouse
    /// events, key downs go through the message path, and DrawToBitmap paints them.
    /// </summary>
    internal static class Ui
    {
        public const int Slot = 47; // item height 46 plus one pixel between items, at 96 DPI

        public static NavigationBar Bar(params string[] texts)
        {
            var bar = new NavigationBar { Size = new Size(200, 400) };
            Fill(bar, texts);
            return bar;
        }

        public static T Fill<T>(T bar, params string[] texts) where T : NavigationBar
        {
            foreach (string text in texts)
            {
                bar.Items.Add(new NavigationBarItem(text));
            }
            bar.CreateControl();
            return bar;
        }

        public static void Raise(Control control, string handler, EventArgs e)
        {
            control.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        public static void Hover(Control control, int x, int y)
        {
            Raise(control, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
        }

        public static void Click(Control control, int x, int y)
        {
            Hover(control, x, y);
            Raise(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            Raise(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        /// <summary>
        /// Clicks the middle of the slot of the given visible position.
        /// </summary>
        public static void ClickSlot(NavigationBar bar, int visibleIndex)
        {
            Click(bar, 150, visibleIndex * (bar.ItemHeight + 1) + bar.ItemHeight / 2);
        }

        /// <summary>
        /// Delivers a key down as the message loop does: PreProcessMessage first, and WndProc
        /// only if no one took the key there.
        /// </summary>
        public static void Key(Control control, Keys key)
        {
            Message message = Message.Create(control.Handle, 0x0100 /* WM_KEYDOWN */, (IntPtr)(int)key, IntPtr.Zero);
            if (!control.PreProcessMessage(ref message))
            {
                var arguments = new object[] { message };
                control.GetType().GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(Message).MakeByRefType() }, null)
                    .Invoke(control, arguments);
            }
        }

        public static Bitmap Paint(Control control)
        {
            var bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
            return bitmap;
        }

        public static Bitmap Solid(Color color, int size)
        {
            var bitmap = new Bitmap(size, size);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(color);
            }
            return bitmap;
        }
    }
}
