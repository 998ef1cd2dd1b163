using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nled_panel;

namespace OEM_HUB_STUDIO
{
	public unsafe partial class OEM_HUB_STUDIO
	{
		/// <summary>
		/// The kind and index of the control last reported pressed; the open panel is that kind's.
		/// </summary>
		public int kind, pressed_index;

		/// <summary>
		/// An activation code was sent and the hub's answer is awaited.
		/// </summary>
		public bool activating;

		/// <summary>
		/// The endless poll on the worker thread. Each progress report carries the page of the
		/// report just read (-1 when none was), and a page-1 report's slots as they were read.
		/// </summary>
		public void ZlinkDoWork(object sender, DoWorkEventArgs e)
		{
			COEM* device = Module1.oem;
			while (true)
			{
				device->report_type = 0;
				Module1.UpdateDevice(device);
				int page = device->report_type == 19 ? device->report_page : -1;
				int[] slots = new int[7];
				for (int i = 0; i < 7; i++)
				{
					slots[i] = device->extra_values[i];
				}
				this.oem_worker.ReportProgress(page, slots);
				Module1.Sleep(10u);
			}
		}

		/// <summary>
		/// On the UI thread: the overlay shows while the hub is unplugged; from the first live report
		/// on, the panels follow the hub.
		/// </summary>
		public void ZlinkProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			int* v = Module1.oem->values;
			if (Module1.oem->connected == 0)
			{
				this.data_ready = false;
				this.panel_home.ShowIntroduction();
				return;
			}
			if (e.ProgressPercentage == 1)
			{
				this.ShowSlots((int[])e.UserState);
			}
			if (e.ProgressPercentage != 0)
			{
				return;
			}
			if (!this.data_ready)
			{
				this.data_ready = true;
				this.panel_home.HideIntroduction();
				this.setting_panel.combobox1.Select(v[44]);
				this.setting_panel.led_brightness.Update(v[45]);
				this.setting_panel.button_brightness.Update(v[46]);
				this.lock_panel.Update(v[47]);
				this.setting_panel.motec_hub.Update(v[41], v[48]);
				this.motec_panel.Update(v[49] | v[50] << 8);
			}
			this.setting_panel.output_board.Update(v, 12);
			this.setting_panel.input_board.Update(v + 12, 12);
			this.motec_panel.Update(v + 29);
			if (v[24] != this.kind || v[25] != this.pressed_index)
			{
				this.kind = v[24];
				this.pressed_index = v[25];
				this.OpenControl();
			}
			if (this.activating && v[42] != 0)
			{
				this.activating = false;
				this.motec_activate.limage[v[42] == 2 ? 7 : 5].BringToFront();
				this.setting_panel.motec_hub.Update(v[41], v[48]);
			}
		}

		/// <summary>
		/// Brings the pressed control's panel to the front, marks the control on the hub and asks
		/// for its slots.
		/// </summary>
		public void OpenControl()
		{
			MyLabel panel = this.kind switch
			{
				1 => Nkeil_panel.Ckeil_panel.l[0],
				2 => Nt80a_panel.Ct80a_panel.l[0],
				3 => global::clutch_panel.Cclutch_panel.l[0],
				4 => Nencoder_panel.Cencoder_panel.l[0],
				5 => Nrespond_led.Crespond_led.l[0],
				_ => null
			};
			if (panel != null)
			{
				Module1.control_id = (byte)this.pressed_index;
				Module1.SelectIndex(Module1.oem, Module1.control_id);
				Module1.RequestIndex(Module1.oem, Module1.control_id);
				panel.BringToFront();
			}
		}

		/// <summary>
		/// The drop-downs of the open panel; each one's id is its slot.
		/// </summary>
		public Ccombobox[] Comboboxes() => this.kind switch
		{
			1 => new[] { Nkeil_panel.Ckeil_panel.combobox, Nkeil_panel.Ckeil_panel.led_panel.combobox },
			2 => new[] { Nt80a_panel.Ct80a_panel.combobox_up, Nt80a_panel.Ct80a_panel.combobox_down, Nt80a_panel.Ct80a_panel.led_panel.combobox },
			3 => new[] { global::clutch_panel.Cclutch_panel.clutch_left, global::clutch_panel.Cclutch_panel.clutch_right },
			4 => new[] { Nencoder_panel.Cencoder_panel.combobox_an, Nencoder_panel.Cencoder_panel.combobox_di },
			5 => new[] { Nrespond_led.Crespond_led.led_panel.combobox },
			_ => new Ccombobox[0]
		};

		/// <summary>
		/// The page-1 answer: each drop-down shows the choice stored in its slot, and the panel its
		/// mode (slot 3), LED tab (slot 4) and steady or flash (slot 5).
		/// </summary>
		public void ShowSlots(int[] slots)
		{
			foreach (Ccombobox combobox in this.Comboboxes())
			{
				combobox.Select(slots[combobox.id]);
			}
			if (this.kind == 1)
			{
				Nkeil_panel.Ckeil_panel.ShowMode(slots[3]);
			}
			if (this.kind == 4)
			{
				Nencoder_panel.Cencoder_panel.ShowMode(slots[3]);
			}
			Cled_panel led = this.kind switch
			{
				1 => Nkeil_panel.Ckeil_panel.led_panel,
				2 => Nt80a_panel.Ct80a_panel.led_panel,
				5 => Nrespond_led.Crespond_led.led_panel,
				_ => null
			};
			if (led != null)
			{
				led.is_input = slots[4] == 1;
				led.is_blink = slots[5] == 1;
				led.Update();
			}
		}

		/// <summary>
		/// Save sends the open panel's choices.
		/// </summary>
		public void OnSave(object sender, MouseEventArgs e)
		{
			foreach (Ccombobox combobox in this.Comboboxes())
			{
				Module1.SetFunction(Module1.oem, (byte)combobox.item1.index, Module1.control_id, (byte)combobox.id);
			}
		}

		public void ShowMotecActivate(object sender, MouseEventArgs e)
		{
			int* v = Module1.oem->values;
			this.motec_activate.Update(v[26] | v[27] << 8 | v[28] << 16);
			this.motec_activate.@base.Show();
			this.motec_activate.@base.BringToFront();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Sends the typed code; the hub's answer arrives with a later report.
		/// </summary>
		public void Activate(object sender, MouseEventArgs e)
		{
			if (ulong.TryParse(this.motec_activate.textbox.Text, out ulong code))
			{
				this.activating = Module1.SendCode(Module1.oem, code);
			}
		}

		/// <summary>
		/// The LED panel that owns the palette, cursor or colour slot that was hit.
		/// </summary>
		public Cled_panel LedOf(object sender)
		{
			foreach (Cled_panel led in new[] { Nkeil_panel.Ckeil_panel.led_panel, Nt80a_panel.Ct80a_panel.led_panel, Nrespond_led.Crespond_led.led_panel, Nrpm_panel.Crpm_panel.led_panel })
			{
				if (sender == led.l[6] || sender == led.l[7])
				{
					return led;
				}
				foreach (Ccolor_slot slot in led.color_slot)
				{
					if (sender == slot.@base || sender == slot.slot || sender == slot.item_add || sender == slot.item_delete)
					{
						return led;
					}
				}
			}
			return null;
		}

		public void OnPaletteDown(object sender, MouseEventArgs e)
		{
			this.LedOf(sender).OnPaletteDown(sender, e);
			this.SendColor(this.LedOf(sender));
		}

		public void OnCursorMove(object sender, MouseEventArgs e)
		{
			Cled_panel led = this.LedOf(sender);
			led.OnCursorMove(sender, e);
			if (led.mouse_down)
			{
				this.SendColor(led);
			}
		}

		/// <summary>
		/// The current colour goes to slots 6..8 of the control being edited; the RPM panel's colours
		/// stay in its map.
		/// </summary>
		void SendColor(Cled_panel led)
		{
			Color color = this.setting_panel.color;
			if (led != Nrpm_panel.Crpm_panel.led_panel)
			{
				Module1.SetFunction(Module1.oem, color.R, Module1.control_id, 6);
				Module1.SetFunction(Module1.oem, color.G, Module1.control_id, 7);
				Module1.SetFunction(Module1.oem, color.B, Module1.control_id, 8);
			}
		}

		public void AddColor(object sender, MouseEventArgs e)
		{
			this.SlotOf(sender).color = this.setting_panel.color;
			this.SlotOf(sender).Update();
		}

		public void DeleteColor(object sender, MouseEventArgs e)
		{
			this.SlotOf(sender).color = Color.Empty;
			this.SlotOf(sender).Update();
		}

		/// <summary>
		/// A slot's colour becomes the current one, and the cursor moves onto it.
		/// </summary>
		public void PickColor(object sender, MouseEventArgs e)
		{
			Color color = this.SlotOf(sender).color;
			if (!color.IsEmpty)
			{
				this.LedOf(sender).Pick(color);
				this.SendColor(this.LedOf(sender));
			}
		}

		/// <summary>
		/// Sets Module1.color_id to the slot whose Name was hit, and returns that slot.
		/// </summary>
		Ccolor_slot SlotOf(object sender)
		{
			Module1.color_id = Convert.ToInt16(sender is ToolStripItem item ? item.Name : ((Control)sender).Name);
			return this.LedOf(sender).color_slot[Module1.color_id];
		}

		/// <summary>
		/// The firmware thread that label2_Click starts: it runs the firmware dialog.
		/// </summary>
		public void DownloadFwThread()
		{
			using (Nfirmware_form.Cfirmware_form form = new Nfirmware_form.Cfirmware_form())
			{
				form.ShowDialog();
			}
		}
	}
}
