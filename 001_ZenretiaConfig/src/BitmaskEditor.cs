using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Zenretia.Config
{
    public class BitmaskEditor : UITypeEditor
    {
        IWindowsFormsEditorService service;
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Edits a ushort bitmask on a CANDefinition in a modal dialog sized by the channel's Size.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            if (provider != null)
            {
                service = (IWindowsFormsEditorService)
                   provider.GetService(typeof(IWindowsFormsEditorService));
            }

            if (service != null)
            {
                ushort v= (ushort)value;
                CANDefinition CAN = context.Instance as CANDefinition;
                BitmaskEditorForm MCE = new BitmaskEditorForm();
                MCE.Value = v;
                MCE.ValueSize = CAN.Size;
                MCE.Text = CAN.Name;
                DialogResult res= MCE.ShowDialog();
                if (res == System.Windows.Forms.DialogResult.OK)
                {
                    // Returns the original boxed value when nothing changed, so the grid does not
                    // treat an unchanged mask as a new value.
                    if (MCE.Value == v)
                    {
                        return value;
                    }
                    return MCE.Value;
                }
            }
            // Without the editor service, or when the dialog is cancelled, the value is left as it
            // was.
            return value;
        }
    }
}
