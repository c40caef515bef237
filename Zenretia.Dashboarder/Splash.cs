using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Zenretia.Config;

namespace Zenretia.Dashboarder
{
	/// <summary>
	/// Previews a picture as the unit's splash screen and holds the encoded bytes in Stream.
	/// </summary>
	public class Splash : Form
	{
		public Splash()
		{
			InitializeComponent();
		}

		public eOrientation Orientation { get; set; }

		public string Pathname { get; set; }

		private void Splash_Shown(object sender, EventArgs e)
		{
			if (Orientation == eOrientation.Landscape)
			{
				// The display is 320 x 240 in landscape and 240 x 320 otherwise.
				result.Width = 320;
				result.Height = 240;
			}
			else
			{
				result.Width = 240;
				result.Height = 320;
			}

			result.Left = (Width - result.Width) / 2;

			Bitmap b = new Bitmap(Pathname);

			Text = string.Format("Splash screen - {0} x {1} pixels", b.Width, b.Height);

			// Larger pictures are cropped from the top-left corner, never scaled. Smaller ones
			// keep their size.
			int w = Math.Min(result.Width, b.Width);
			int h = Math.Min(result.Height, b.Height);

			Rectangle rcsource = new Rectangle(0, 0, w, h);
			Bitmap temp = new Bitmap(w, h);
			using (var g = Graphics.FromImage(temp))
			{
				g.DrawImage(b, new Rectangle(0, 0, w, h), rcsource, GraphicsUnit.Pixel);
			}
			b.Dispose();
			b = temp;

			var bd = b.LockBits(new Rectangle(0, 0, w, h),
				ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

			ms = new MemoryStream();
			// Format: width and height as Int16, palette byte length as Int16, palette as R,G,B
			// triples, then run-length records.
			BinaryWriter wr = new BinaryWriter(ms); // save the image as a colour table
			BinaryReader rd = new BinaryReader(ms);

			List<int> palette = new List<int>();
			wr.Write((short)w);
			wr.Write((short)h);

			unsafe
			{
				byte* ptr = (byte*)bd.Scan0;
				int rSize = (w * h) * 4;
				int count = 0; // byte count

				// Check the image is not too complex
				int runLength = 1;
				// Each pass drops one more low bit per channel until at most 127 colours remain,
				// so every index fits in seven bits.
				int level = -1;
				do
				{
					level++;
					palette.Clear();
					for (count = 0;
						 count < rSize;)
					{
						byte B = ptr[count++];
						byte G = ptr[count++];
						byte R = ptr[count++]; count++;
						B = (byte)posterize(B, level);
						G = (byte)posterize(G, level);
						R = (byte)posterize(R, level);
						// Colours are packed as 0xRRGGBB so palette entries can be compared as
						// whole numbers.
						int Z = (R << 16) | (G << 8) | B;
						if (!palette.Contains(Z))
							palette.Add(Z);
					}
				} while (palette.Count > 127); // We saw an instance of one where 127 pallettes started to cause RLE to make the file larger
												// This only happened with large files. 128 Pallettes could use a lot of memory (128 x 130 Bytes?) so no point storing huge pallettes
												// Some file types are automatically converted to pallette based images (BMP, image/gif etc ) but a PNG can have any number of colours!

				wr.Write((short)(palette.Count * 3)); // Scaled for use later
				for (int i = 0; i < palette.Count; i++)
				{
					int B = palette[i] & 0XFF;
					int G = (palette[i] >> 8) & 0xFF;
					int R = (palette[i] >> 16) & 0xFF;
					wr.Write(new byte[] { (byte)R, (byte)G, (byte)B });
				}

				count = 0;
				int B0 = ptr[count++];
				int G0 = ptr[count++];
				int R0 = ptr[count++]; count++;
				B0 = posterize(B0, level);
				G0 = posterize(G0, level);
				R0 = posterize(R0, level);
				int Z0 = (R0 << 16) | (G0 << 8) | B0;

				while (count < rSize)
				{
					int B = ptr[count++];
					int G = ptr[count++];
					int R = ptr[count++]; count++;
					B = posterize(B, level);
					G = posterize(G, level);
					R = posterize(R, level);
					int Z = (R << 16) | (G << 8) | B;
					if (Z0 == Z)
					{
						runLength++;
						// A run is cut at 127 because the top bit of the count byte flags a single
						// pixel.
						if (runLength == 127)
						{
							runLength = WriteRun2(wr, palette, runLength, Z, ref Z0);
							runLength = 0;
						}
					}
					else
					{
						runLength = WriteRun2(wr, palette, runLength, Z, ref Z0);
					}
				}
				// Flushes the last run, which the loop never writes.
				runLength = WriteRun2(wr, palette, runLength, Z0, ref Z0);
			}

			wr.Flush();
			b.UnlockBits(bd);
			b.Dispose();

			// The stream is read back straight away to build the preview, so the preview shows
			// exactly what the encoded bytes hold.
			ms.Position = 0;

			int splashWidth = rd.ReadInt16();
			int splashHeight = rd.ReadInt16();
			int splashPixels = splashWidth * splashHeight;
			Bitmap dimage = new Bitmap(splashWidth, splashHeight);
			int pixelCount = 0;
			// read palette colours
			int n = rd.ReadInt16() / 3;
			palette.Clear();
			for (int i = 0; i < n; i++)
			{
				byte bb = rd.ReadByte();
				byte gg = rd.ReadByte();
				byte rr = rd.ReadByte();
				// Bytes were written R,G,B, so bb holds red and ends up in bits 16-23.
				int cc = (bb << 16) | (gg << 8) | rr;
				palette.Add(cc);
			}

			while (pixelCount < splashPixels)
			{
				byte pCount = rd.ReadByte();
				// A set top bit means one pixel whose palette index is in the low seven bits.
				// Otherwise the byte is a run count followed by an index byte.
				if (pCount > 127)
				{
					// directly reference palette
					Color cc = Color.FromArgb(unchecked((int)0xff000000) + palette[pCount & 127]);
					dimage.SetPixel(pixelCount % splashWidth, pixelCount / splashWidth, cc);
					pixelCount++;
					continue;
				}
				byte paletteIndex = rd.ReadByte();
				Color c = Color.FromArgb(unchecked((int)0xff000000) + palette[paletteIndex]);
				for (int j = 0; (j < pCount) && (pixelCount < splashPixels); j++, pixelCount++)
				{
					dimage.SetPixel(pixelCount % splashWidth, pixelCount / splashWidth, c);
				}
			}
			result.BackgroundImage = dimage;
			result.BackColor = dimage.GetPixel(0, 0);
			// Rewound so callers of Stream read from the header.
			ms.Position = 0;
		}

		private static int posterize(int original, int posterizeBits)
		{
			// Clears the lowest posterizeBits bits. When bit 7 is set, those bits are filled with
			// ones instead. For example, 200 at level 2 gives 203 and 100 at level 2 gives 100.
			int v = (original >> posterizeBits) << posterizeBits;
			// read the bit below the one we have removed. If it it one
			// then add back back in as a default.
			if ((v & 128) == 128)
			{
				for (int i = 0; i < posterizeBits; i++)
				{
					v = v | (1 << i);
				}
			}
			return v;
		}

		private static int WriteRun(BinaryWriter wr, List<int> palette, int runLength, int currentColour, ref int runColour)
		{
			wr.Write(new byte[] { (byte)runLength, (byte)palette.IndexOf(runColour) });
			runLength = 1;
			runColour = currentColour;
			return runLength;
		}

		/// <summary>
		/// A run of length one is written as a single byte, index | 128. Longer runs are written as
		/// two bytes, count then index, and an empty one (left by a run cut at 127) not at all.
		/// Returns 1, so the current colour starts a new run.
		/// </summary>
		private static int WriteRun2(BinaryWriter wr, List<int> palette, int runLength, int currentColour, ref int runColour)
		{
			if (runLength > 1)
				wr.Write(new byte[] { (byte)runLength, (byte)palette.IndexOf(runColour) });
			else if (runLength == 1)
				wr.Write(new byte[] { (byte)(palette.IndexOf(runColour) | 128) });
			runLength = 1;
			runColour = currentColour;
			return runLength;
		}
		public MemoryStream Stream { get { return ms; } }

		protected MemoryStream ms;

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox result;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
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
			this.result = new System.Windows.Forms.PictureBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.result)).BeginInit();
			this.SuspendLayout();
			// 
			// result
			// 
			this.result.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.result.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.result.Location = new System.Drawing.Point(169, 47);
			this.result.Name = "result";
			this.result.Size = new System.Drawing.Size(320, 240);
			this.result.TabIndex = 3;
			this.result.TabStop = false;
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(169, 458);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 4;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(414, 458);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// Splash
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(646, 509);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.result);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Splash";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Splash";
			this.Shown += new System.EventHandler(this.Splash_Shown);
			((System.ComponentModel.ISupportInitialize)(this.result)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
