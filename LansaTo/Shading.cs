/*
 * Holds ZedGraph boxes and a colour through write-only properties; the box list is static, so each
 * new instance replaces the list that all instances share.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ZedGraph;


namespace LansaTo
{
    public class Shading
    {
        static List<BoxObj> boxList;
        System.Drawing.Color colour;
 
        GraphPane APane;


        public List<BoxObj> BoxList
        {
            set { boxList = value; }
        }

        public Color Colour
        {
            set { colour = value; }
        }

        public Shading()
        {
            boxList = new List<BoxObj>();
        }
    }
}
