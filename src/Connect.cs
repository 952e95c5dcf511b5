/*
 * An Office COM add-in that puts a custom ribbon tab into its host application. The host creates
 * the class through its COM identity and calls OnConnection, which stores the host and add-in
 * objects. It also fetches the ribbon XML from GetCustomUI. The ribbon then calls back by name
 * into RibbonLoaded, GetVisible, 执行 and GetCustomImage. Those methods tell the buttons apart only
 * by control.Id. The IDTExtensibility2 lifecycle methods other than OnConnection are left empty.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Win32;

namespace DESKGIF
{
    /// <summary>
    /// The host finds this class through the ProgId and Guid, so changing either one gives the
    /// add-in a different COM identity from the one it was registered under.
    /// </summary>
    [ProgId("DESKGIF.Connect"), Guid("989ED1EF-7993-4CFE-83C0-BCE8B2E2EA66")]
    public class Connect : IRibbonExtensibility, IDTExtensibility2
    {
        /// <summary>
        /// This holds the host's root object, assigned in OnConnection. It is typed as object, so
        /// no specific host object model is assumed here.
        /// </summary>
        private object applicationObject;
        private object addInInstance;
        /// <summary>
        /// This stays null until the host calls RibbonLoaded, which is the onLoad callback named in
        /// the XML.
        /// </summary>
        private IRibbonUI ribbon;

        public Connect()
        {
        }

        //接口 IDTExtensibility2 中的所需方法的实现
        /// <summary>允许加载项直接在卸载之前执行。这发生在加载项被断开连接之前。</summary>
        /// <param name='custom'>特定于主机应用程序的参数。</param>
        /// <remarks>正在关闭的主机应用程序可执行 OnBeginShutdown。用于以下目的的宿主应用程序例程： 
        /// <para>1) 调用 AddIn.OnStartupComplete   此例程确定加载项是否以响应 OnStartupComplete 事件。</para>
        /// <para>2) 调用 AddIn.OnBeginShutdown  AddIn 此方法接受第一个 OnConnection或 OnStartupComplete在准备 UnloadingNotification 后执行要从内存中删除的加载项。</para>
        /// </remarks>
        public void OnBeginShutdown(ref Array custom)
        {
        }

        /// <summary>OnAddinsUpdate 需要保持向后兼容</summary>
        /// <param name='custom'>特定于主机应用程序的参数。</param>
        /// <remarks>当加载项集合已更改时，发生 OnAddInsUpdate 事件。</remarks>
        public void OnAddInsUpdate(ref Array custom)
        {
        }

        /// <summary>  
        /// <para>当主机应用程序完成加载时，OnStartupComplete 将接收通知。</para>
        /// <para>如果加载项没有配置为在首次加载此接口之前执行，则不适合加载此接口。由于此接口依赖于 OnStartupComplete 事件，因此对于 OnConnection 中实现的在应用程序启动时执行的任何进程可以使用它。</para>
        /// <para>1) 调用 IDTExtensibility2.OnStartupComplete  此例程确定加载项是否以响应 OnStartupComplete 事件。</para>
        /// <para>2) 调用 AddIn.OnBeginShutdown  AddIn 此方法接受第一个 OnConnection或 OnStartupComplete在准备 UnloadingNotification 后执行要从内存中删除的加载项。</para>
        /// </summary>
        ///<param name='custom'>特定于主机应用程序的参数。</param>
        /// <remarks>正在关闭的主机应用程序可执行 OnBeginShutdown。用于以下目的的宿主应用程序例程：</remarks>
        public void OnStartupComplete(ref Array custom)
        {
        }

        /// <summary>用于加载项断开连接以响应主机应用程序的特定命令。</summary>
        /// <param name='RemoveMode'>描述加载项断开连接的方式。</param>
        /// <param name='custom'>主机应用程序定义的数组。允许加载项断开连接的主机应用程序能够通过它传递描述与加载项之间的连接的唯一信息。</param>
        /// <remarks>加载项可以先断开连接，然后再建立连接。</remarks>
        public void OnDisconnection(Extensibility.ext_DisconnectMode RemoveMode, ref Array custom)
        {
        }

        /// <summary>用于加载项接收关于它们正进行加载的通知。</summary>
        /// <param name='application'>基础 Application 对象的根对象模型。如果应用程序不公开对象模型，则此参数可能返回 null。</param>
        /// <param name='connectMode'>加载此接口的方式的说明。</param>
        /// <param name='addInInst'>表示此连接的 AddIn 对象。</param>
        /// <param name='custom'>特定于主机应用程序的参数。</param>
        /// <remarks>发生 OnConnection 事件。正是由于此属性，插件才可获取应用程序实例。</remarks>
        public void OnConnection(object application, Extensibility.ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {
            // The host's parameter notes above say application may be null when the host exposes
            // no object model, and it is stored as given either way.
            applicationObject = application;
            addInInstance = addInInst;
        }

        public string GetCustomUI(string RibbonID)
        {
            return "<customUI xmlns=\"http://schemas.microsoft.com/office/2006/01/customui\" onLoad=\"RibbonLoaded\">" +
                "<ribbon startFromScratch=\"false\">" +
               "<tabs> <tab id=\"TabHome1\" label=\"开始\"  tag=\"my\"><group idMso=\"GroupClipboard\" /> <group idMso=\"GroupFont\" /><group idMso=\"GroupAlignmentExcel\" /><group idMso=\"GroupNumber\" /><group idMso=\"GroupStyles\" /> <group idMso=\"GroupCells\" /> <group idMso=\"GroupEditingExcel\" /></tab>" +
               "<tab id=\"customTab\"  label=\"office万能工具\" insertAfterMso=\"TabHome\"><group id=\"A1\" label= \"作者：王明\" insertAfterMso=\"GroupClipboard\">" +
               "<button id=\"A\" label=\"显示GIF或PNG\" size=\"large\" getVisible=\"GetVisible\" onAction=\"执行\" getImage=\"GetCustomImage\"  />" +
               "<button id=\"B\" label=\"office工具\" size=\"large\" getVisible=\"GetVisible\" onAction=\"执行\" getImage=\"GetCustomImage\" />" +
               "<button id=\"C\" label=\"office工具\" size=\"large\" getVisible=\"GetVisible\" onAction=\"执行\" getImage=\"GetCustomImage\" />" +
               "<button id=\"D\" label=\"office工具\" size=\"large\" getVisible=\"GetVisible\" onAction=\"执行\" getImage=\"GetCustomImage\" />" +
               "<button id=\"E\" label=\"office工具\" size=\"large\" getVisible=\"GetVisible\" onAction=\"执行\" getImage=\"GetCustomImage\" />" +
               "<button id=\"F\" label=\"office工具\" size=\"large\" getVisible=\"GetVisible\" onAction=\"执行\" getImage=\"GetCustomImage\"  />" +
               "<button id=\"G\" label=\"office工具\" size=\"large\" getVisible=\"GetVisible\" onAction=\"执行\" getImage=\"GetCustomImage\"  />" +
               "<button id=\"H\" label=\"office工具\" size=\"large\" getVisible=\"GetVisible\" onAction=\"执行\" getImage=\"GetCustomImage\"  />" +
               "<button id=\"I\" label=\"office工具\" size=\"large\" getVisible=\"GetVisible\" onAction=\"执行\" getImage=\"GetCustomImage\"  />" +
               "<button id=\"J\" label=\"恢复数据\" size=\"large\" onAction=\"执行1\" imageMso=\"Z\" />" +
               "</group></tab>" +
               "</tabs>" +
            "</ribbon>" +
            "</customUI>";
        }

        /// <summary>
        /// The ribbon's onLoad callback. The ribbon is kept for the whole time the add-in is connected.
        /// </summary>
        public void RibbonLoaded(IRibbonUI ribbonUI)
        {
            ribbon = ribbonUI;
        }

        /// <summary>
        /// This returns true for every control, so all buttons that name this getVisible callback
        /// (A through I) are always shown.
        /// </summary>
        public bool GetVisible(IRibbonControl control)
        {

            return true;
        }

        /// <summary>
        /// Dispatch uses the button ids declared in GetCustomUI. An id with no case here, such as
        /// G, H or I, matches nothing and leaves the switch without doing anything.
        /// </summary>
        public object 执行(IRibbonControl control)
        {
            switch (control.Id)
            {
                case "A":
                    // Show is modeless, so the callback returns at once. A new Form1 is created on
                    // every click, so clicking A twice opens two separate windows.
                    Form1 child1 = new Form1();
                    child1.Show();
                    break;
                case "B":
                    break;
                case "C":
                    break;
                case "D":
                    // ShowDialog blocks until the picker is closed. The chosen file and the dialog
                    // result are not used, and the picker is disposed at once.
                    OpenFileDialog op = new OpenFileDialog();
                    op.ShowDialog();
                    op.Dispose();
                    break;
                case "E":
                    // MsgBox blocks the ribbon callback until OK is pressed. This case and case F
                    // differ only in the text shown.
                    Microsoft.VisualBasic.Interaction.MsgBox("e", Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
                    break;
                case "F":
                    Microsoft.VisualBasic.Interaction.MsgBox("F", Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
                    break;
            }
            return null;
        }

        /// <summary>
        /// Ids A through F each get the same pikaqu resource image, passed through
        /// Class1.ImageToPictureDisp on every call. Any other id, for example G, returns the
        /// initial null.
        /// </summary>
        public stdole.IPictureDisp GetCustomImage(IRibbonControl control)
        {
            // Starting from null means buttons whose ids have no case get no custom image from
            // this method.
            stdole.IPictureDisp result = null;
            switch (control.Id)
            {
                case "A":
                    result = Class1.ImageToPictureDisp(DESKGIF.My.Resources.Resource1.pikaqu);
                    break;
                case "B":
                    result = Class1.ImageToPictureDisp(DESKGIF.My.Resources.Resource1.pikaqu);
                    break;
                case "C":
                    result = Class1.ImageToPictureDisp(DESKGIF.My.Resources.Resource1.pikaqu);
                    break;
                case "D":
                    result = Class1.ImageToPictureDisp(DESKGIF.My.Resources.Resource1.pikaqu);
                    break;
                case "E":
                    result = Class1.ImageToPictureDisp(DESKGIF.My.Resources.Resource1.pikaqu);
                    break;
                case "F":
                    result = Class1.ImageToPictureDisp(DESKGIF.My.Resources.Resource1.pikaqu);
                    break;
            }
            return (result);
        }
    }
}
