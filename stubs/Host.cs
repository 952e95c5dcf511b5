// Stand-in for Office (Excel) itself: loads an add-in by ProgId, shows its ribbon's custom buttons
// and calls its callbacks by the names in its ribbon XML. Built-in groups and imageMso pictures are
// Office's and are not drawn; OLE pictures from getImage cannot be drawn here, so they are only asked for.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using Extensibility;
using Microsoft.Office.Core;

namespace Office
{
    public class Host : Form, IRibbonUI
    {
        private readonly IDTExtensibility2 addIn;
        private Array custom = new object[0];

        [STAThread]
        public static void Main(string[] args)
        {
            Application.Run(new Host(args[0], args[1]));
        }

        /// <summary>Connects the add-in and shows a button for each custom button that its getVisible shows.</summary>
        public Host(string assemblyPath, string progId)
        {
            Text = "Office";
            Width = 1000;
            Type type = Assembly.LoadFrom(assemblyPath).GetTypes()
                .First(t => t.GetCustomAttribute<ProgIdAttribute>()?.Value == progId);
            addIn = (IDTExtensibility2)Activator.CreateInstance(type);
            addIn.OnConnection(this, ext_ConnectMode.ext_cm_Startup, progId, ref custom);
            addIn.OnAddInsUpdate(ref custom);
            addIn.OnStartupComplete(ref custom);
            XElement ui = XElement.Parse(((IRibbonExtensibility)addIn).GetCustomUI("Microsoft.Excel.Workbook"));
            Call(ui, "onLoad", "ribbon", this);
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
            foreach (XElement element in ui.Descendants(ui.Name.Namespace + "button"))
            {
                var control = new RibbonControl { Id = (string)element.Attribute("id") };
                if (Equals(Call(element, "getVisible", control.Id, control), false))
                    continue;
                Call(element, "getImage", control.Id, control);
                var button = new Button { Name = control.Id, Text = (string)element.Attribute("label"), AutoSize = true };
                button.Click += (sender, e) => Call(element, "onAction", control.Id, control);
                panel.Controls.Add(button);
            }
            Controls.Add(panel);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            addIn.OnBeginShutdown(ref custom);
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            base.OnFormClosed(e);
        }

        /// <summary>Calls the callback that the attribute names; a missing or failing one is reported in one line.</summary>
        private object Call(XElement element, string attribute, string id, object argument)
        {
            string name = (string)element.Attribute(attribute);
            if (name == null)
                return null;
            try
            {
                MethodInfo method = addIn.GetType().GetMethod(name);
                if (method == null)
                    throw new MissingMethodException(addIn.GetType().FullName, name);
                return method.Invoke(addIn, new[] { argument });
            }
            catch (Exception error)
            {
                if (error is TargetInvocationException)
                    error = error.InnerException;
                Console.WriteLine($"{attribute} callback {name} for {id} failed: {error.GetType().Name}: {error.Message}");
                return null;
            }
        }

        private class RibbonControl : IRibbonControl
        {
            public string Id { get; set; }
        }
    }
}
