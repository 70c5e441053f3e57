/*
 * Entry point that runs the main editor window on a single-threaded apartment thread.
 */
using System;
using System.Windows.Forms;

namespace Form_DataEditor
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new DataEditor());
		}
	}
}
