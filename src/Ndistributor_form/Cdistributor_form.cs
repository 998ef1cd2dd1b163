using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Ndistributor_form
{
    /// <summary>
    /// A borderless 360x615 user-name dialog with the same drag, close and validation logic as the
    /// distributor dialog. Its confirm button is l[3] and l[4], and it rejects both the Chinese and
    /// the English placeholder.
    /// </summary>
    public class Cdistributor_form : Form
    {
        public static MyLabel[] l = null;

        public static MyTextBox user_name = new MyTextBox();
        public static MyLabel noticel = new MyLabel();
        public static MyLabel basel = new MyLabel();
        /// <summary>
        /// Static, so it persists across dialog instances; callers read it after Close.
        /// </summary>
        public static bool savef = false;

        public System.ComponentModel.Container components = null;

        #region init系
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Components are released only on an explicit dispose; base.Dispose runs in
                // finally even if that release throws.
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        public void InitializeComponent()
        {
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(360, 615);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "用户管理";
            this.Name = "User Management";

            this.PerformLayout();
        }
        #endregion

        #region 移动系
        public bool mouse_down = false;
        public Point mouse_location_to_controller;

        /// <summary>
        /// Stores the grab offset inside the control for use in OnMouseMove.
        /// </summary>
        public void OnMouseDown(object sender, MouseEventArgs e)
        {
            mouse_down = true;
            mouse_location_to_controller = e.Location;
        }

        public void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (mouse_down)
            {
                // Screen cursor minus grab offset minus 1 px. Example: a grab at (40,10) with the
                // cursor at (500,300) gives (459,289).
                Location = new Point(Control.MousePosition.X - 1 - mouse_location_to_controller.X, Control.MousePosition.Y - 1 - mouse_location_to_controller.Y);
            }
        }

        public void OnMouseUp(object sender, MouseEventArgs e)
        {
            mouse_down = false;
        }
        #endregion

        #region 关闭系
        public void OnCloseEnter(object sender, EventArgs e)
        {
            l[2].BackgroundImage = new Bitmap(Application.StartupPath + "\\images\\close_enter.png");
        }

        public void OnCloseLeave(object sender, EventArgs e)
        {
            l[2].BackgroundImage = new Bitmap(Application.StartupPath + "\\images\\close_normal.png");
        }

        public void OnClose(object sender, MouseEventArgs e)
        {
            l[2].BackgroundImage = new Bitmap(Application.StartupPath + "\\images\\close_normal.png");
            Close();
        }

        public void OnClosePressed(object sender, MouseEventArgs e)
        {
            l[2].BackgroundImage = new Bitmap(Application.StartupPath + "\\images\\close_pressed.png");
        }
        #endregion

        #region 联动保存系
        public void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (char 13) accepts any name except empty or the default-settings name.
            if (e.KeyChar == (char)13)
            {
                if ((user_name.Text != "默认设置") && (user_name.Text != ""))
                {
                    savef = true;
                    Close();
                    return;
                }
                else
                {
                    user_name.Text = "";
                    user_name.ForeColor = Color.Red;
                    // Overwritten at once, so "ERROR" is what is displayed. Being non-empty, a
                    // second Enter would accept it.
                    user_name.Text = "非法输入";
                    user_name.Text = "ERROR";
                }
            }
            else
            {
                // Typing any other key clears the red error colour.
                user_name.ForeColor = Color.White;
            }
        }

        public void OnConfirmDown(object sender, MouseEventArgs e)
        {
            l[3].BackColor = Color.FromArgb(249, 164, 0);
            l[4].BackColor = Color.FromArgb(249, 164, 0);
        }

        public void OnConfirm(object sender, MouseEventArgs e)
        {
            if ((user_name.Text != "默认设置") && (user_name.Text != ""))
            {
                // Placeholders pass the non-empty check, so each language's placeholder is
                // intercepted here and only greyed.
                if (user_name.Text == "请输入用户名")
                {
                    user_name.ForeColor = Color.FromArgb(96, 96, 96);
                }
                else if (user_name.Text == "Username")
                {
                    user_name.ForeColor = Color.FromArgb(96, 96, 96);
                }
                else
                {
                    l[3].BackColor = Color.FromArgb(255, 184, 0);
                    l[4].BackColor = Color.FromArgb(255, 184, 0);

                    savef = true;
                    Close();
                }
            }
            else
            {
                user_name.Text = "";
                user_name.ForeColor = Color.Red;
                user_name.Text ="非法输入";
                user_name.Text = "ERROR";

                // Focuses the form rather than the box, leaving the error text in view.
                Focus();
            }
        }

        public void HideNoticel(object sender, MouseEventArgs e)
        {
            noticel.SendToBack();
            user_name.Focus();
        }

        /// <summary>
        /// Brings the notice overlay back over the box only when it was left empty.
        /// </summary>
        public void OnLostFocus(object sender, EventArgs e)
        {
            if (user_name.Text == "")
            {
                noticel.BringToFront();
            }
        }
        #endregion
    }
}
