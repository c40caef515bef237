/*
 * Builds a custom CAN channel definition from binary data: it sets the given type, names it
 * "Custom N" with Custom1 as 1, then reads the remaining fields.
 */
using System.IO;

namespace Zenretia.Config
{
    public class CustomCANDefinition :
        CANDefinition
    {
        public static CustomCANDefinition FromBinary(eChannelType typ, BinaryReader br)
        {
            CustomCANDefinition def = new CustomCANDefinition();
            def.ChannelType = typ;
            def.Name = string.Format("Custom {0}", (int)typ - (int)eChannelType.Custom1 + 1);
            GetFieldsFromBinary(def, br);
            return def;
        }
    }
}
