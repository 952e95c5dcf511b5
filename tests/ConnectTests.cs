using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace DESKGIF.Tests
{
    /// <summary>Each test loads the add-in in the Office stand-in and uses it as Office would.</summary>
    public class ConnectTests : IDisposable
    {
        private readonly TextWriter console = Console.Out;
        private readonly StringWriter log = new StringWriter();
        private readonly Office.Host host;

        public ConnectTests()
        {
            // Redirect before the host is built and shown, so the getImage reports written during
            // loading land in the log.
            Console.SetOut(log);
            host = new Office.Host(typeof(Connect).Assembly.Location, "DESKGIF.Connect");
            host.Show();
        }

        public void Dispose()
        {
            // Copied with ToList because closing a form removes it from OpenForms while it is
            // being enumerated.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Close();
            Console.SetOut(console);
        }

        /// <summary>
        /// One entry per written line, with blank lines dropped, so Length counts the reports.
        /// </summary>
        private string[] Reports => log.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

        /// <summary>Clicks the button; each modal dialog that opens meanwhile is handed to answer, which closes it.</summary>
        private List<Form> Click(string id, Action<Form> answer = null)
        {
            var dialogs = new List<Form>();
            // The modal dialog's message loop fires the Tick events, so the handler runs while
            // PerformClick is still blocked; the using disposes the timer once the click returns.
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Except(dialogs) keeps a dialog that is still open at the next tick from
                    // being answered twice, and ToList is needed because answer may close forms.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).Except(dialogs).ToList())
                    {
                        dialogs.Add(dialog);
                        (answer ?? (f => f.Close()))(dialog);
                    }
                };
                timer.Start();
                ((Button)host.Controls[0].Controls[id]).PerformClick();
            }
            return dialogs;
        }

        private object AddInField(string name)
        {
            // Goes from the host's private addIn field to the named private field of Connect; a
            // misspelled name gives a null FieldInfo and a NullReferenceException.
            object addIn = typeof(Office.Host).GetField("addIn", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(host);
            return typeof(Connect).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(addIn);
        }

        /// <summary>The open Form1 windows; Mono leaves a window closed while loading in OpenForms, disposed.</summary>
        private static Form[] Pictures() => Application.OpenForms.OfType<Form1>().Where(form => !form.IsDisposed).ToArray();

        [Fact]
        public void LoadingConnectsAndCloseShutsDownWithoutFaults()
        {
            Assert.Same(host, AddInField("applicationObject"));
            Assert.Equal("DESKGIF.Connect", AddInField("addInInstance"));
            host.Close();
            // Closing must add no report beyond the getImage ones written during loading.
            Assert.All(Reports, line => Assert.StartsWith("getImage", line));
        }

        [Fact]
        public void RibbonHasTheCustomTabAfterHomeAndTheGatheredHomeTab()
        {
            XElement ui = XElement.Parse(new Connect().GetCustomUI("Microsoft.Excel.Workbook"));
            XNamespace ns = ui.Name.Namespace;
            XElement[] tabs = ui.Descendants(ns + "tab").ToArray();
            Assert.Equal(new[] { "开始", "office万能工具" }, tabs.Select(t => (string)t.Attribute("label")));
            // Seven groups on the gathered Home tab point at built-in groups through idMso.
            Assert.Equal(7, tabs[0].Elements(ns + "group").Count(g => g.Attribute("idMso") != null));
            Assert.Equal("TabHome", (string)tabs[1].Attribute("insertAfterMso"));
            Assert.Equal("作者：王明", (string)tabs[1].Element(ns + "group").Attribute("label"));
            // Joins the button ids in document order, so any missing or reordered button changes
            // the string.
            Assert.Equal("ABCDEFGHIJ", string.Concat(tabs[1].Descendants(ns + "button").Select(b => (string)b.Attribute("id"))));
        }

        [Fact]
        public void RibbonLoadedKeepsTheRibbon()
        {
            Assert.DoesNotContain(Reports, line => line.StartsWith("onLoad"));
            Assert.Same(host, AddInField("ribbon"));
        }

        [Fact]
        public void EveryButtonIsShownWithItsLabel()
        {
            // One label for the first button, eight shared labels, then one for the last: ten
            // buttons in all.
            Assert.Equal(new[] { "显示GIF或PNG" }.Concat(Enumerable.Repeat("office工具", 8)).Concat(new[] { "恢复数据" }),
                host.Controls[0].Controls.Cast<Control>().Select(b => b.Text));
        }

        [Fact]
        public void ButtonsAToFAskForThePictureWhichNeedsOle()
        {
            // One failure per button A to F, in that order, and no other reports.
            Assert.Equal("ABCDEF".Select(id => $"getImage callback GetCustomImage for {id} failed: NotImplementedException: COM/ActiveX support is not implemented"),
                Reports);
        }

        [Fact]
        public void ButtonAShowsThePickedPicture()
        {
            string file = Path.Combine(Path.GetTempPath(), "deskgif-test.gif");
            using (var bitmap = new Bitmap(160, 120))
                bitmap.Save(file, ImageFormat.Gif);
            Click("A", dialog =>
            {
                // The picker's file-name box is taken to be its only empty combo box.
                dialog.Controls.OfType<ComboBox>().Single(box => box.Text.Length == 0).Text = file;
                dialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
            });
            Form picture = Assert.Single(Pictures());
            Assert.Equal(new Size(160, 120), picture.Controls.OfType<PictureBox>().Single().Image.Size);
            // The window's client area takes the picture's size.
            Assert.Equal(new Size(160, 120), picture.ClientSize);
        }

        [Fact]
        public void ButtonAClosesItsWindowWhenThePickerIsCancelled()
        {
            // With no answer the picker is simply closed, which counts as a cancel.
            Assert.Single(Click("A"));
            Assert.Empty(Pictures());
        }

        [Fact]
        public void ButtonDOpensAFilePicker()
        {
            Assert.Equal("Open", Assert.Single(Click("D")).Text);
        }

        [Fact]
        public void ButtonsEAndFShowTheirMessages()
        {
            // Reads the text from the message box form's private msgbox_text field.
            Func<Form, object> message = box => box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            Assert.Equal("e", message(Assert.Single(Click("E"))));
            Assert.Equal("F", message(Assert.Single(Click("F"))));
        }

        [Fact]
        public void ButtonsWithoutACaseDoNothing()
        {
            Assert.All("BCGHI", id => Assert.Empty(Click(id.ToString())));
            Assert.Equal(new[] { host }, Application.OpenForms.Cast<Form>());
            // Still only the six reports from loading, so these clicks wrote nothing.
            Assert.Equal(6, Reports.Length);
        }

        [Fact]
        public void ButtonJReportsItsMissingCallback()
        {
            Click("J");
            // The click's report is the latest line in the log.
            Assert.Equal("onAction callback 执行1 for J failed: MissingMethodException: Method 'DESKGIF.Connect.执行1' not found.", Reports.Last());
        }
    }
}
