using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;

namespace IXVOTEC.MSRP.TDV
{
    static class Program
    {
        /// <summary>
        /// Opens the 3D view as the larger program does: args[0] is the logon user ID and args[1]
        /// the map document whose map it shows.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            MapDocumentClass pMapDocument = new MapDocumentClass();
            pMapDocument.Open(args[1]);
            Application.Run(new frm3DView(pMapDocument.get_Map(0), args[0]));
        }
    }
}
