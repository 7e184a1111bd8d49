/*
 * Shows a modal message dialog with an optional icon and system sound, and optional details text
 * that can be expanded and copied to the clipboard. Every public ShowDialog overload passes its
 * arguments to ShowCore, with null or MessageBoxIcon.None for any it lacks. ShowCore creates the
 * form, shows it modally and disposes it. The constructor fills in text, caption, details and
 * icon, and OnLoad then fits the form to the message before it appears. The details button toggles
 * the details box and resizes the form. The copy button retries the clipboard and, on failure,
 * names the window holding it open.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace V264Player
{

    public class MessageBoxPlus : System.Windows.Forms.Form
    {
        /// <summary>
        /// Win32 calls used only to name the window holding the clipboard open after copying fails.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr GetOpenClipboardWindow();
        [DllImport("user32.dll")]
        static extern int GetWindowText(int hwnd, System.Text.StringBuilder text, int count);

        /// <summary>
        /// Details button text while the details are expanded, built from a resource format string
        /// and a small up-pointing triangle; DownArrow uses a small down-pointing triangle for the
        /// collapsed state.
        /// </summary>
        private string UpArrow
        {
            get
            {
                return string.Format(Properties.Resources.Details_FormatString, Char.ConvertFromUtf32(0x25B4));
            }
        }

        private string DownArrow
        {
            get
            {
                return string.Format(Properties.Resources.Details_FormatString, Char.ConvertFromUtf32(0x25BE));
            }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonDetails;
        private System.Windows.Forms.Button buttonCopy;
        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.TextBox textBoxDetails;
        private System.Windows.Forms.PictureBox pictureBoxIcon;
        private System.Windows.Forms.Panel panelMain;

        private MessageBoxPlus(string text, string caption, string details, MessageBoxIcon icon)
        {
            InitializeComponent();

            this.labelText.Text = text;
            this.Text = caption;

            // The details button is shown and enabled only when details is non-null; an empty
            // string still shows it.
            if (details != null)
            {
                this.buttonDetails.Visible = true;
                this.buttonDetails.Enabled = true;
                this.buttonDetails.Text = this.DownArrow;
                this.textBoxDetails.Text = details;
            }

            // Each recognised icon sets the matching system image and plays its system sound as
            // soon as the form is constructed, before it is shown. Any other icon leaves both
            // unset.
            if (icon == MessageBoxIcon.Error)
            {
                this.pictureBoxIcon.Image = SystemIcons.Error.ToBitmap();
                System.Media.SystemSounds.Hand.Play();
            }
            else if (icon == MessageBoxIcon.Question)
            {
                this.pictureBoxIcon.Image = SystemIcons.Question.ToBitmap();
                System.Media.SystemSounds.Question.Play();
            }
            else if (icon == MessageBoxIcon.Warning)
            {
                this.pictureBoxIcon.Image = SystemIcons.Warning.ToBitmap();
                System.Media.SystemSounds.Exclamation.Play();                
            }
            else if (icon == MessageBoxIcon.Information)
            {
                this.pictureBoxIcon.Image = SystemIcons.Information.ToBitmap();
                System.Media.SystemSounds.Asterisk.Play();
            }
        }

        public static DialogResult ShowDialog(string text)
        {
            return MessageBoxPlus.ShowCore(null, text, null, null, MessageBoxIcon.None);
        }

        public static DialogResult ShowDialog(IWin32Window owner, string text)
        {
            return MessageBoxPlus.ShowCore(owner, text, null, null, MessageBoxIcon.None);
        }

        public static DialogResult ShowDialog(string text, string caption)
        {
            return MessageBoxPlus.ShowCore(null, text, caption, null, MessageBoxIcon.None);
        }

        public static DialogResult ShowDialog(IWin32Window owner, string text, string caption)
        {
            return MessageBoxPlus.ShowCore(owner, text, caption, null, MessageBoxIcon.None);
        }

        public static DialogResult ShowDialog(string text, string caption, string details)
        {
            return MessageBoxPlus.ShowCore(null, text, caption, details, MessageBoxIcon.None);
        }

        public static DialogResult ShowDialog(IWin32Window owner, string text, string caption, string details)
        {
            return MessageBoxPlus.ShowCore(owner, text, caption, details, MessageBoxIcon.None);
        }

        public static DialogResult ShowDialog(string text, string caption, string details, MessageBoxIcon icon)
        {
            return MessageBoxPlus.ShowCore(null, text, caption, details, icon);
        }

        public static DialogResult ShowDialog(IWin32Window owner, string text, string caption, string details, MessageBoxIcon icon)
        {
            return MessageBoxPlus.ShowCore(owner, text, caption, details, icon);
        }

        /// <summary>
        /// The using block disposes the form after ShowDialog returns, because a form shown modally
        /// is hidden, not disposed, when it closes.
        /// </summary>
        private static DialogResult ShowCore(IWin32Window owner, string text, string caption, string details, MessageBoxIcon icon)
        {
            using (MessageBoxPlus box = new MessageBoxPlus(text, caption, details, icon))
                return box.ShowDialog(owner);
        }

        protected override void OnLoad(EventArgs e)
        {
            // A label no taller than the icon is centred on it vertically. For example, icon top
            // 10 and height 32 with label height 14 gives top 10 + 16 - 7 = 19. A taller label
            // instead grows the form by how far it reaches below the icon.
            if (this.labelText.Height <= this.pictureBoxIcon.Height)
                this.labelText.Top = this.pictureBoxIcon.Top + this.pictureBoxIcon.Height / 2 - this.labelText.Height / 2;
            else
                this.Height += this.labelText.Bottom - this.pictureBoxIcon.Bottom;

            // The width is at least the label's right edge plus a right margin equal to the icon's
            // left margin.
            this.Width = Math.Max(this.Width, this.labelText.Right + this.pictureBoxIcon.Left);

            this.Font = SystemFonts.MessageBoxFont;

            CenterToScreen();

            base.OnLoad(e);
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void buttonDetails_Click(object sender, System.EventArgs e)
        {
            // Anchoring to the top only means the height change below neither moves nor stretches
            // these controls.
            this.buttonCopy.Anchor = AnchorStyles.Top;
            this.buttonOK.Anchor = AnchorStyles.Top;
            this.buttonDetails.Anchor = AnchorStyles.Top;
            this.textBoxDetails.Anchor = AnchorStyles.Top;
            this.panelMain.Anchor = AnchorStyles.Top;

            this.textBoxDetails.Visible = !this.textBoxDetails.Visible;
            this.buttonCopy.Visible = !this.buttonCopy.Visible;
            this.buttonDetails.Text = this.textBoxDetails.Visible ? this.UpArrow : this.DownArrow;

            // Grows or shrinks the form by the details box height plus 10; for example, a
            // 100-pixel box adds 110 when shown and removes 110 when hidden.
            this.Height = this.Height + (this.textBoxDetails.Visible ? this.textBoxDetails.Height + 10 : -this.textBoxDetails.Height - 10);
        }

        private void buttonCopy_Click(object sender, System.EventArgs e)
        {
            // i is incremented in the condition, so the body runs with i from 1 to 5, giving five
            // attempts. In each attempt SetDataObject itself retries 10 times, 100 ms apart.
            // Success breaks out of the loop; only the fifth failure is reported to the user.
            for (int i = 0; i++ < 5; )
            {
                try
                {
                    Clipboard.Clear();
                    Clipboard.SetDataObject(this.textBoxDetails.Text, true, 10, 100);
                }
                catch
                {
                    if (i == 5)
                    {
                        string ownerName = this.getOpenClipboardWindowText();
                        // The message names the window holding the clipboard open; that name is
                        // empty when none is found.
                        MyMessageBoxForm.Show(this, string.Format(Properties.Resources.FailedToCopyToClipboard_TheFollowingProcess, Environment.NewLine, ownerName),
                            "*", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// Returns the title of the window that has the clipboard open, read into a buffer of at
        /// most 500 characters including the terminator. Any exception yields an empty string,
        /// including ToInt32 on a handle too large for 32 bits.
        /// </summary>
        string getOpenClipboardWindowText()
        {
            string result = string.Empty;
            try
            {
                IntPtr ptr = GetOpenClipboardWindow();
                System.Text.StringBuilder title = new System.Text.StringBuilder(501);
                GetWindowText(ptr.ToInt32(), title, 500);
                result = title.ToString();
            }
            catch { }

            return result;
        }

        #region Component Designer generated code

        /// <summary>
        /// This form's designer code never assigns components, so only the base disposal does any
        /// work here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBoxPlus));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonDetails = new System.Windows.Forms.Button();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.labelText = new System.Windows.Forms.Label();
            this.textBoxDetails = new System.Windows.Forms.TextBox();
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.panelMain = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonDetails
            // 
            resources.ApplyResources(this.buttonDetails, "buttonDetails");
            this.buttonDetails.Name = "buttonDetails";
            this.buttonDetails.UseVisualStyleBackColor = true;
            this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
            // 
            // buttonCopy
            // 
            resources.ApplyResources(this.buttonCopy, "buttonCopy");
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // labelText
            // 
            resources.ApplyResources(this.labelText, "labelText");
            this.labelText.Name = "labelText";
            // 
            // textBoxDetails
            // 
            resources.ApplyResources(this.textBoxDetails, "textBoxDetails");
            this.textBoxDetails.Name = "textBoxDetails";
            this.textBoxDetails.ReadOnly = true;
            // 
            // pictureBoxIcon
            // 
            resources.ApplyResources(this.pictureBoxIcon, "pictureBoxIcon");
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.TabStop = false;
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.BackColor = System.Drawing.SystemColors.Window;
            this.panelMain.Controls.Add(this.pictureBoxIcon);
            this.panelMain.Controls.Add(this.labelText);
            this.panelMain.Name = "panelMain";
            // 
            // MessageBoxPlus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxDetails);
            this.Controls.Add(this.buttonCopy);
            this.Controls.Add(this.buttonDetails);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxPlus";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
