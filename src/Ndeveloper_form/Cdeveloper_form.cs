using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Ndeveloper_form
{
    /// <summary>
    /// A borderless 360x615 dialog for entering a distributor name. savef is set only when the name
    /// is accepted, so callers read it after Close to decide whether to save.
    /// </summary>
    public class Cdeveloper_form : Form
    {
        public static MyLabel[] l = null;

        public static MyTextBox user_name = new MyTextBox();
        public static MyLabel noticel = new MyLabel();
        public static MyLabel basel = new MyLabel();
        /// <summary>
        /// Static and never reset here, so a true value left from an earlier accepted dialog stays
        /// set for later ones.
        /// </summary>
        public static bool savef = false;

        public System.ComponentModel.Container components = null;

        #region init系
        protected override void Dispose( bool disposing )
        {
            if(disposing)
			{   
				try
				{
					if(components != null)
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
            this.Name = "经销商管理";

            this.PerformLayout();
        }
        #endregion

        #region 移动系
        public bool mouse_down = false;
        public Point mouse_location_to_controller;

        /// <summary>
        /// Records the grab point inside the control, so the window moves with the cursor while
        /// keeping that offset.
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
                // Screen cursor minus grab offset, less 1 px. Example: a grab at (40,10) with the
                // cursor at (500,300) puts the form at (459,289).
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

        /// <summary>
        /// Resets the icon before closing so a reused l[2] does not keep showing the pressed image.
        /// </summary>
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
            // Enter key (char 13). A name is accepted unless it is empty or the default-settings
            // name.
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
                    // Cleared first, then refilled with the red error text. That text is
                    // non-empty, so pressing Enter again without editing is accepted.
                    user_name.Text = "";
                    user_name.ForeColor = Color.Red;
                    user_name.Text = "非法输入";
                }
            }
            else
            {
                // Any other key restores white text after an error.
                user_name.ForeColor = Color.White;
            }
        }

        public void OnConfirmDown(object sender, MouseEventArgs e)
        {
            l[5].BackColor = Color.FromArgb(249, 164, 0);
            l[6].BackColor = Color.FromArgb(249, 164, 0);
        }

        public void OnConfirm(object sender, MouseEventArgs e)
        {
            // The placeholder text passes the first check, so it is caught separately below and
            // only greyed, without saving.
            if ((user_name.Text != "默认设置") && (user_name.Text != ""))
            {
                if (user_name.Text == "请输入经销商名称")
                {
                    user_name.ForeColor = Color.FromArgb(96, 96, 96);
                }
                else
                {
                    l[5].BackColor = Color.FromArgb(255, 184, 0);
                    l[6].BackColor = Color.FromArgb(255, 184, 0);

                    savef = true;
                    Close();
                }
            }
            else
            {
                user_name.Text = "";
                user_name.ForeColor = Color.Red;
                user_name.Text ="非法输入";

                // Focus goes back to the form, not the box, so the error text stays visible until
                // the user clicks in.
                Focus();
            }
        }

        public void HideNoticel(object sender, MouseEventArgs e)
        {
            // The notice overlay sits above the box while it is empty; sending it back exposes the
            // text box for typing.
            noticel.SendToBack();
            user_name.Focus();
        }

        /// <summary>
        /// Shows the overlay again only when the box was left empty.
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
