/*
 * Edits a 16-bit mask with one checkbox per bit, grouped as a high byte and a low byte. The caller
 * sets ValueSize and Value before the form is shown. The Shown handler fills the checkboxes and
 * the hex text from Value, and every later click on a bit rebuilds Value from all sixteen boxes.
 * The caller reads Value back after the Ok button closes the form with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace Zenretia.Config
{
    public partial class BitmaskEditorForm : Form
    {
        /// <summary>
        /// Each click overwrites this with the mask rebuilt from the boxes, so read it only after
        /// the dialog returns.
        /// </summary>
        public ushort Value { get;  set; }

        public CANDefinitionSize ValueSize { get;  set; }

        public BitmaskEditorForm()
        {
            InitializeComponent();
        }

        

        /// <summary>
        /// Runs when the form is shown, so ValueSize and Value must already be set. Setting Checked
        /// here does not raise Click, so the click handler does not rebuild Value during this pass.
        /// </summary>
        private void BitmaskEditorForm_Shown(object sender, EventArgs e)
        {
            grpHigh.Visible = ((ValueSize == CANDefinitionSize.Word) || (ValueSize == CANDefinitionSize.Signed_Word));

            if ((ValueSize == CANDefinitionSize.Byte) || (ValueSize == CANDefinitionSize.Signed_Byte))
            {
                // For byte sizes the high byte is dropped, so 0x1234 becomes 0x34 and shows as
                // "34". The hidden high boxes then stay unchecked and add nothing when a click
                // rebuilds Value.
                Value &= 0xFF;
                txtResult.Text = string.Format("{0:X2}", Value);
                txtResult.MaxLength = 2;
            }
            else
            {
                txtResult.Text = string.Format("{0:X4}", Value);
                txtResult.MaxLength = 4;
            }
            


            checkBox0.Checked = (Value & 0x0001) != 0;
            checkBox1.Checked = (Value & 0x0002) != 0;
            checkBox2.Checked = (Value & 0x0004) != 0;
            checkBox3.Checked = (Value & 0x0008) != 0;
            checkBox4.Checked = (Value & 0x0010) != 0;
            checkBox5.Checked = (Value & 0x0020) != 0;
            checkBox6.Checked = (Value & 0x0040) != 0;
            checkBox7.Checked = (Value & 0x0080) != 0;
            checkBox8.Checked = (Value & 0x0100) != 0;
            checkBox9.Checked = (Value & 0x0200) != 0;
            checkBox10.Checked = (Value & 0x0400) != 0;
            checkBox11.Checked = (Value & 0x0800) != 0;
            checkBox12.Checked = (Value & 0x1000) != 0;
            checkBox13.Checked = (Value & 0x2000) != 0;
            checkBox14.Checked = (Value & 0x4000) != 0;
            checkBox15.Checked = (Value & 0x8000) != 0;
        }

        /// <summary>
        /// Wired to the Click of all sixteen boxes. Value is rebuilt from every box, not just the
        /// one clicked. With boxes 0, 2 and 8 checked it becomes 0x0105, which a word shows as
        /// "0105".
        /// </summary>
        private void checkBox0_CheckedChanged(object sender, EventArgs e)
        {
            Value = 0;
            Value |= (ushort)((checkBox0.Checked ? 0x0001 : 0));
            Value |= (ushort)((checkBox1.Checked ? 0x0002 : 0));
            Value |= (ushort)((checkBox2.Checked ? 0x0004 : 0));
            Value |= (ushort)((checkBox3.Checked ? 0x0008 : 0));
            Value |= (ushort)((checkBox4.Checked ? 0x0010 : 0));
            Value |= (ushort)((checkBox5.Checked ? 0x0020 : 0));
            Value |= (ushort)((checkBox6.Checked ? 0x0040 : 0));
            Value |= (ushort)((checkBox7.Checked ? 0x0080 : 0));
            Value |= (ushort)((checkBox8.Checked ? 0x0100 : 0));
            Value |= (ushort)((checkBox9.Checked ? 0x0200 : 0));
            Value |= (ushort)((checkBox10.Checked ? 0x0400 : 0));
            Value |= (ushort)((checkBox11.Checked ? 0x0800 : 0));
            Value |= (ushort)((checkBox12.Checked ? 0x1000 : 0));
            Value |= (ushort)((checkBox13.Checked ? 0x2000 : 0));
            Value |= (ushort)((checkBox14.Checked ? 0x4000 : 0));
            Value |= (ushort)((checkBox15.Checked ? 0x8000 : 0));

            if ((ValueSize == CANDefinitionSize.Byte) || (ValueSize == CANDefinitionSize.Signed_Byte))
            {
                txtResult.Text = string.Format("{0:X2}", Value);
            }
            else
            {
                txtResult.Text = string.Format("{0:X4}", Value);
            }            

        }
    }
}
