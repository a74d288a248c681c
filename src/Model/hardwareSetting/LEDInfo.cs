/*
 * Describes one screen layout entry: integer id, card address, screen size, direction and x/y
 * position, plus a name and an area string.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// LED屏布局 (LEDInfo)
    /// </summary>
    public class LEDInfo
    {
        public int id { get; set; }
        public int cardAdr { get; set; }
        public int screeWidth { get; set; }
        public int screeHeight { get; set; }
        public string name { get; set; }
        public int direction { get; set; }
        public string area { get; set; }
        public int x_index { get; set; }
        public int y_index { get; set; }
    }
}
