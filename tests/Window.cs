/*
 * Lets the tests open sample-map.xml, show frm3DView as Main does, and drive its designer controls
 * by reading private fields through reflection. The assembly attribute runs the tests one at a
 * time. Because Answer closes every modal form the application has open, this keeps it from
 * closing another test's dialog.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Analyst3D;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.SceneControl;
using IXVOTEC.MSRP.TDV;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TDV.Tests
{
    /// <summary>Opens the window as the program's start does and reaches its controls.</summary>
    static class Window
    {
        public static IMap OpenMap()
        {
            MapDocumentClass document = new MapDocumentClass();
            // The path is relative, so sample-map.xml must be in the working directory of the test
            // run.
            document.Open("sample-map.xml");
            return document.get_Map(0);
        }

        public static string NewUser()
        {
            return Guid.NewGuid().ToString("N");
        }

        public static frm3DView Show(IMap map, string user)
        {
            frm3DView view = new frm3DView(map, user);
            // Show returns at once with the form visible, so the test can drive the form and
            // dispose of it afterwards.
            view.Show();
            return view;
        }

        public static T Get<T>(object form, string name)
        {
            // Finds only non-public instance fields declared on the form's own type; a wrong name
            // makes GetField return null, which leads to a NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static IScene Scene(frm3DView view)
        {
            return Get<AxSceneControl>(view, "ME3DScene").Scene;
        }

        /// <summary>The symbol of a feature layer's simple renderer.</summary>
        public static ISymbol Symbol(ILayer layer)
        {
            return ((ISimpleRenderer)((IGeoFeatureLayer)layer).Renderer).Symbol;
        }

        public static string[] Names(IScene scene)
        {
            return Enumerable.Range(0, scene.LayerCount).Select(i => scene.get_Layer(i).Name).ToArray();
        }

        public static bool[] Visibility(IScene scene)
        {
            return Enumerable.Range(0, scene.LayerCount).Select(i => scene.get_Layer(i).Visible).ToArray();
        }

        /// <summary>Runs an action that opens a modal dialog, and closes the dialog with the given answer.</summary>
        public static void Answer(DialogResult answer, Action action)
        {
            // A Windows Forms timer ticks on the UI thread. ShowDialog inside action runs its own
            // message loop, so ticks keep coming while action waits on the dialog.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // ToList copies the modal forms first, since closing one changes
                // Application.OpenForms. Setting DialogResult on a modal form closes it.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    dialog.DialogResult = answer;
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
        }
    }
}
