/*
 * Starts the program by running the Viewer window until it closes.
 */
using System;
using System.Windows.Forms;

namespace ServiceDependencyViewer
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new Viewer());
		}
	}
}
