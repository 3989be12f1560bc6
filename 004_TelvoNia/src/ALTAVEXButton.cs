/*
 * Flat, slate-gray button that fills its parent, switches to the highlight colour while it has
 * focus and back to slate gray when focus leaves. Arrow keys move focus like Tab: Right and Down
 * go forward, Left and Backspace go backward when pressed, and Up is swallowed when pressed and
 * goes backward on release.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelvoNia
{
    public class ALTAVEXButton : Button
    {
        #region Protected Function

        private System.ComponentModel.IContainer components = null;
        public ALTAVEXButton()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            this.Dock = DockStyle.Fill;
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            this.FlatAppearance.MouseOverBackColor = Color.DeepSkyBlue; 
            this.Font = new Font("Segoe UI Semibold", 10, FontStyle.Regular);
            this.ForeColor = Color.White;
            this.BackColor = Color.SlateGray;
        }

        protected override void OnEnter(EventArgs e)
        {
            this.BackColor = SystemColors.Highlight;
            base.OnEnter(e);
            
        }


        protected override void OnLeave(EventArgs e)
        {
            // Must match the constructor's colour so the button looks the same before it first
            // gets focus and after it loses focus.
            this.BackColor = Color.SlateGray;
            base.OnLeave(e);
        }


        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true marks a key as handled, so the base class never sees it; any other
            // key goes to base unchanged.
            switch (keyData)
            {
                case Keys.Right:
                case Keys.Down:
                    // The injected Tab keystroke follows the form's normal tab order instead of
                    // naming a target control.
                    SendKeys.Send("{TAB}");
                    return true;

                case Keys.Back:
                case Keys.Left:
                    SendKeys.Send("+{TAB}");
                    return true;

                case Keys.Up:
                {
                    // Consumed on press with no action; the move happens in OnKeyUp, so one Up
                    // press moves focus once.
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);

        }

        protected override void OnKeyUp(KeyEventArgs kevent)
        {
            switch (kevent.KeyData)
            {

                case Keys.Up:
                    {
                        // Returning before base.OnKeyUp hides the Up release from KeyUp handlers
                        // on this button.
                        SendKeys.Send("+{TAB}");
                        return;
                    }
                default:break;
            }
            base.OnKeyUp(kevent);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
