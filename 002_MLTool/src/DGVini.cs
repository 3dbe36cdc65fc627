/*
 * Holds one grid column's settings: width, index, header text, tag and visibility.
 */
namespace MLTool
{
    public class DGVini
    {
        public int dgvWidth;
        public int dgvIndex;
        public string dgvHead ;
        public TagName tagName;
        public bool dgvVisible;
    }

}
