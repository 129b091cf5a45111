/*
 * Opens the settings form for one site session built on fresh default settings and, only when the
 * user closes it with OK, prints the session's configuration to the console as indented JSON.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Obsalin;

public static class Program
{
    [STAThread]
    public static void Main()
    {
        Application.EnableVisualStyles();
        var session = new AppSession("searchcityclassifieds.com", "Searchcityclassifieds.com", new AppSettings());
        using var frm = new FrmSearchcityclassifiedsComSetting(session);
        if (frm.ShowDialog() == DialogResult.OK)
            Console.WriteLine(JsonConvert.SerializeObject(session.Config, Formatting.Indented));
    }
}
