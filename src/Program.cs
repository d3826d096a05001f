/*
 * Starts the program against the depot, workspace and user of its settings (App.config).
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace LanroRen
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			hkSourceControlSystem.Connect(ConfigurationManager.AppSettings["DepotFolder"], ConfigurationManager.AppSettings["WorkspaceFolder"], ConfigurationManager.AppSettings["UserName"]);
			Application.EnableVisualStyles();
			Application.Run(new hkMainForm());
		}
	}
}
