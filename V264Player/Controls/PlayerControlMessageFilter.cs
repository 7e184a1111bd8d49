/*
 * Redirects mouse wheel and key messages to whichever attached control the pointer is over, but
 * only while that control lacks focus. Attach turns on one shared filter for the whole application
 * and tracks the control's enter, leave and dispose events. PreFilterMessage sends each matching
 * message to the tracked control with SendMessage and swallows the original. Setting Active adds
 * the filter to the application's message loop or removes it.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System;

namespace V264Player.Controls
{
    internal class PlayerControlMessageFilter : IMessageFilter
    {
        public static bool Active
        {
            get
            {
                return _active;
            }
            set
            {
                // Returning on an unchanged value keeps the filter from being added twice, or
                // removed when it is not registered.
                if (_active == value)
                    return;
                _active = value;
                if (_active)
                {
                    if (instance == null)
                    {
                        instance = new PlayerControlMessageFilter();
                    }
                    System.Windows.Forms.Application.AddMessageFilter(instance);
                }
                else
                {
                    if (instance != null)
                    {
                        System.Windows.Forms.Application.RemoveMessageFilter(instance);
                    }
                }
            }
        }

        public static void Attach(Control control)
        {
            // Setting Active creates the shared instance, so the subscriptions below never see a
            // null instance.
            if (Active == false)
            {
                Active = true;
            }
            control.MouseEnter += instance.ControlMouseEnter;
            control.MouseLeave += instance.ControlMouseLeaveOrDisposed;
            control.Disposed += instance.ControlMouseLeaveOrDisposed;
        }

        public static void Detach(Control control)
        {
            if (instance == null)
                return;
            control.MouseEnter -= instance.ControlMouseEnter;
            control.MouseLeave -= instance.ControlMouseLeaveOrDisposed;
            control.Disposed -= instance.ControlMouseLeaveOrDisposed;
            // Clears the target so messages stop going to a control that is no longer tracked.
            if (instance.currentControl == control)
                instance.currentControl = null;
        }

        PlayerControlMessageFilter()
        {
        }

        void ControlMouseEnter(object sender, EventArgs e)
        {
            Control c = sender as Control;
            // A focused control already gets keyboard input, so only an unfocused control under
            // the pointer becomes the target.
            currentControl = c.Focused ? null : c;
        }

        void ControlMouseLeaveOrDisposed(object sender, EventArgs e)
        {
            if (currentControl == sender)
                currentControl = null;
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (currentControl != null) 
            {          
            //Handle both mouse wheel and keyboard events
                switch (m.Msg)
                {
                    // Mouse wheel
                    case WM_MOUSEWHEEL:
                    // Keys
                    case WM_KEYDOWN:
                    case WM_KEYUP:                    
                        // Delivers the message synchronously to the target's window handle;
                        // returning true drops the original so its usual recipient does not also
                        // handle it.
                        SendMessage (currentControl.Handle, m.Msg, m.WParam, m.LParam);
                        return true;
                }
            }          
            return false;
        }
        [DllImport("user32.dll") ]
        private static extern IntPtr SendMessage (IntPtr hWnd, Int32 msg, IntPtr wParam, IntPtr lParam);
        
        private static PlayerControlMessageFilter instance;
        private static bool _active;
        private Control currentControl;
        //Consants used for sending message to control
        const int WM_MOUSEWHEEL = 0x020A; 
        const int WM_KEYDOWN = 0x100;
        const int WM_KEYUP = 0x101;
    }
}
