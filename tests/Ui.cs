using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The viewer's controls are shared by every test, as is the WMI_REPOSITORY setting.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ServiceDependencyViewer.Tests
{
	/// <summary>Reaches the viewer's private controls and handlers, and answers its modal dialogs.</summary>
	static class Ui
	{
		public static T Get<T>(object form, string field)
		{
			return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		public static TreeNode Node(TreeNodeCollection nodes, string text)
		{
			return nodes.Cast<TreeNode>().Single(node => node.Text == text);
		}

		public static string[] Texts(TreeNodeCollection nodes)
		{
			return nodes.Cast<TreeNode>().Select(node => node.Text).ToArray();
		}

		/// <summary>Opens the control's context menu as a right-click does (WM_CONTEXTMENU).</summary>
		public static void RightClick(Control control)
		{
			Message message = Message.Create(control.Handle, 0x7B, control.Handle, IntPtr.Zero);
			typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { message });
		}

		/// <summary>Clicks an item that opens a modal form, presses that form's accept button once it shows, and returns the form.</summary>
		public static Form Accept(ToolStripItem item)
		{
			Form modal = null;
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += (sender, e) =>
			{
				modal = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal);
				if (modal != null)
				{
					timer.Stop();
					((Button)modal.AcceptButton).PerformClick();
				}
			};
			timer.Start();
			item.PerformClick();
			timer.Dispose();
			return modal;
		}
	}
}
