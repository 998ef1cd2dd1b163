/*
 * Shows one colour as a framed swatch made of two nested labels: a 36 by 36 frame on parent at
 * location, and a 26 by 26 swatch inside it. Callers fill in parent, location and color, then call
 * Set. Set lays out both labels, gives the swatch a delete menu and the frame an add menu, and
 * paints through Update. After color changes, calling Update alone repaints.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

public partial class Ccolor_slot
{
    public Control parent = null;
    public Point location;
    public Color color;

    public MyLabel @base = new MyLabel();
    public MyLabel slot = new MyLabel();
    public ContextMenuStrip menu_delete = new ContextMenuStrip();
    public ContextMenuStrip menu_add = new ContextMenuStrip();
    public ToolStripMenuItem item_delete = new ToolStripMenuItem();
    public ToolStripMenuItem item_add = new ToolStripMenuItem();

    public void Set()
    {
        @base.Parent = parent;
        @base.Size = new Size(36, 36);
        @base.Location = location;

        slot.Parent = @base;
        slot.Size = new Size(26, 26);
        // (36 - 26) / 2 = 5, so the swatch is centred with a 5-pixel ring of frame around it. The
        // swatch shows its own delete menu, so only right-clicks on that ring open the frame's add
        // menu.
        slot.Location = new Point(5, 5);
        slot.ContextMenuStrip = menu_delete;

        menu_delete.Items.AddRange(new ToolStripItem[] { item_delete });
        menu_delete.BackColor = Color.FromArgb(64, 64, 64);
        item_delete.Text = "删除";
        item_delete.BackColor = Color.FromArgb(44, 44, 44);
        item_delete.ForeColor = Color.White;
        item_delete.Font = new Font("Source Han Sans SC Normal", 9f);

        @base.ContextMenuStrip = menu_add;

        menu_add.Items.AddRange(new ToolStripItem[] { item_add });
        menu_add.BackColor = Color.FromArgb(64, 64, 64);
        item_add.Text = "添加";
        item_add.BackColor = Color.FromArgb(44, 44, 44);
        item_add.ForeColor = Color.White;
        item_add.Font = new Font("Source Han Sans SC Normal", 9f);

        Update();
    }

    /// <summary>
    /// Draws the slot from its colour; an empty slot shows only its frame.
    /// </summary>
    public void Update()
    {
        @base.BackgroundImage = Module1.PaintLabelA(4, 1, 36, 36, Color.FromArgb(73, 73, 73), Color.FromArgb(28, 28, 28), Color.FromArgb(28, 28, 28));
        slot.BackgroundImage = color.IsEmpty ? null : Module1.PaintLabelA(3, 0, 26, 26, color, color, color);
    }
}
