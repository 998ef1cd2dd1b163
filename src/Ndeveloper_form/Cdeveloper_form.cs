/*
 * Runs a borderless 360 by 615 dialog that asks for a distributor name and sets the static savef
 * when a name is accepted. The constructor builds every control on the background label l[0],
 * which also carries the drag handlers that move the form, since there is no title bar. Enter in
 * the box and a release on the confirm button run the same checks. An accepted name sets savef and
 * closes the form; anything else puts red error text in the box. The placeholder noticel and the
 * focus handlers decide whether the hint or the box is visible.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Ndeveloper_form
{
    public class Cdeveloper_form : Form
    {
        /// <summary>
        /// These fields are static, like the controls below, so every instance of the form shares
        /// one array, one name box and one savef. Each construction replaces the array but reuses
        /// the same user_name, noticel and basel.
        /// </summary>
        public static MyLabel[] l = null;

        public static MyTextBox user_name = new MyTextBox();
        public static MyLabel noticel = new MyLabel();
        public static MyLabel basel = new MyLabel();
        public static bool savef = false;

        public System.ComponentModel.Container components = null;

        /// <summary>
        /// Builds the dialog on the background label l[0]: the title l[1], the close button l[2], the
        /// name box user_name on basel under its placeholder noticel, and the confirm button
        /// l[5] with its caption l[6].
        /// </summary>
        public Cdeveloper_form()
        {
            bool constructed = false;
            try
            {
                this.InitializeComponent();
                this.StartPosition = FormStartPosition.CenterScreen;
                Module1.Transparent(this);
                l = new MyLabel[7];
                l[0] = new MyLabel();
                for (int i = 1; i < l.Length; i++)
                {
                    l[i] = new MyLabel();
                    l[i].Parent = l[0];
                }
                l[0].Parent = this;
                // This runs after InitializeComponent. Its 360 by 615 client size with no border
                // makes base.Size the same, so the background covers the whole form from its
                // origin.
                l[0].Size = base.Size;
                l[0].BackgroundImage = Module1.PaintLabelA(5, 1, 360, 615, Color.FromArgb(30, 255, 255, 255), Color.FromArgb(28, 28, 28), Color.FromArgb(28, 28, 28));
                l[0].MouseDown += OnMouseDown;
                l[0].MouseMove += OnMouseMove;
                l[0].MouseUp += OnMouseUp;
                l[1].AutoSize = true;
                l[1].Font = new Font("Source Han Sans SC Normal", 9f);
                l[1].Text = "经销商管理";
                // The second assignment replaces the first, so the English title is what shows.
                // The same holds for the placeholder and the confirm caption below.
                l[1].Text = "Distributor Setting";
                l[1].Location = new Point(15, 10);
                l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_normal.png");
                l[2].Location = new Point(305, 10);
                l[2].Size = new Size(45, 28);
                l[2].MouseEnter += OnCloseEnter;
                l[2].MouseLeave += OnCloseLeave;
                l[2].MouseDown += OnClosePressed;
                l[2].MouseUp += OnClose;
                basel.Parent = l[0];
                basel.Size = new Size(330, 32);
                basel.Location = new Point(15, 80);
                basel.BackgroundImage = Module1.PaintLabelA(2, 1, 330, 32, Color.FromArgb(45, 45, 45), Color.FromArgb(3, 3, 3), Color.FromArgb(3, 3, 3));
                user_name.Parent = basel;
                user_name.Size = new Size(318, 24);
                user_name.Location = new Point(6, 5);
                user_name.BackColor = Color.FromArgb(3, 3, 3);
                user_name.Font = new Font("Source Han Sans SC Normal", 10.5f);
                user_name.KeyPress += OnKeyPress;
                user_name.LostFocus += OnLostFocus;
                // The placeholder lies over the box until it is clicked. Named, it leaves the focus
                // with the box, as the name panel's placeholders do.
                noticel.Name = "noticel";
                noticel.Parent = basel;
                noticel.Size = user_name.Size;
                noticel.Location = user_name.Location;
                noticel.BackColor = Color.FromArgb(3, 3, 3);
                noticel.ForeColor = Color.FromArgb(96, 96, 96);
                noticel.Font = user_name.Font;
                noticel.Text = "请输入经销商名称";
                noticel.Text = "Distributor name";
                noticel.MouseDown += HideNoticel;
                noticel.BringToFront();
                l[5].Size = new Size(330, 32);
                l[5].Location = new Point(15, 565);
                l[5].BackColor = Color.FromArgb(255, 184, 0);
                l[6].AutoSize = true;
                l[6].Font = new Font("Source Han Sans SC Normal", 9f);
                l[6].Text = "确定";
                l[6].Text = "Confirm";
                l[6].ForeColor = Color.Black;
                l[6].Parent = l[5];
                // l[6] is auto-sized, so its width is known once its text and font are set. For a
                // caption 50 pixels wide, Left = 330 / 2 - 25 = 140, which centres it in the 330
                // by 32 button.
                l[6].Left = l[5].Width / 2 - l[6].Width / 2;
                l[6].Top = l[5].Height / 2 - l[6].Height / 2;
                // Both the button and its caption take the press and release handlers, so a click
                // on the caption acts like one on the button.
                for (int i = 5; i <= 6; i++)
                {
                    l[i].MouseDown += OnConfirmDown;
                    l[i].MouseUp += OnConfirm;
                }
                constructed = true;
            }
            finally
            {
                // A form that failed halfway is released before the exception leaves.
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }


        #region init系
        /// <summary>
        /// Disposes the designer components first, then the form in a finally block, so the base
        /// release still runs if a component throws.
        /// </summary>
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

        /// <summary>
        /// Sets a 360 by 615 client area with no border and no scaling. The constructor relies on
        /// this when it sizes the background label to the form.
        /// </summary>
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
        /// e.Location is relative to l[0], which sits at the form's origin, so it is also the grab
        /// point within the form.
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
                // Keeps the grab point near the cursor. Grabbed at (100, 20) with the cursor at
                // screen (600, 400), the form moves to (600 - 1 - 100, 400 - 1 - 20) = (499, 379).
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
            // Each close handler disposes the current image before loading the next one from the
            // images folder.
            l[2].BackgroundImage.Dispose();
            l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_enter.png");
        }

        public void OnCloseLeave(object sender, EventArgs e)
        {
            l[2].BackgroundImage.Dispose();
            l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_normal.png");
        }

        /// <summary>
        /// Closes on the button's MouseUp, after restoring the normal image in place of the one
        /// OnClosePressed set.
        /// </summary>
        public void OnClose(object sender, MouseEventArgs e)
        {
            l[2].BackgroundImage.Dispose();
            l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_normal.png");
            Close();
        }

        public void OnClosePressed(object sender, MouseEventArgs e)
        {
            l[2].BackgroundImage.Dispose();
            l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_pressed.png");
        }
        #endregion

        #region 联动保存系
        public void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter key (char 13). A name is accepted unless it is empty, the default-settings
            // name or the error text.
            if (e.KeyChar == (char)13)
            {
                // Enter types nothing into the box, so the error text stays as it is shown.
                e.Handled = true;
                if ((user_name.Text != "默认设置") && (user_name.Text != "") && (user_name.Text != "非法输入"))
                {
                    // savef is set before Close, so it is already true when the form closes.
                    savef = true;
                    Close();
                    return;
                }
                else
                {
                    // Cleared first, then refilled with the red error text.
                    user_name.Text = "";
                    user_name.ForeColor = Color.Red;
                    user_name.Text = "非法输入";
                }
            }
            else
            {
                // Any other key turns the text back to white, so new typing after an error is not
                // drawn in red.
                user_name.ForeColor = Color.White;
            }
        }

        public void OnConfirmDown(object sender, MouseEventArgs e)
        {
            // Sets the pressed shade on both labels. Only the accepting path of OnConfirm restores
            // the normal yellow.
            l[5].BackColor = Color.FromArgb(249, 164, 0);
            l[6].BackColor = Color.FromArgb(249, 164, 0);
        }

        public void OnConfirm(object sender, MouseEventArgs e)
        {
            if ((user_name.Text != "默认设置") && (user_name.Text != "") && (user_name.Text != "非法输入"))
            {
                // Text equal to the Chinese placeholder wording is greyed out, and the dialog
                // stays open.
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
                // Moves the placeholder behind the box so the error text can be seen. Focus then
                // takes focus from user_name, and OnLostFocus leaves the placeholder behind
                // because the box is not empty.
                noticel.SendToBack();

                Focus();
            }
        }

        public void HideNoticel(object sender, MouseEventArgs e)
        {
            // Clicking the placeholder uncovers the box and moves focus into it for typing.
            noticel.SendToBack();
            user_name.Focus();
        }

        public void OnLostFocus(object sender, EventArgs e)
        {
            // The hint returns only over an empty box, so typed text or the error text stays
            // visible.
            if (user_name.Text == "")
            {
                noticel.BringToFront();
            }
        }
        #endregion
    }
}
