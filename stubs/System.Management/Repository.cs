// Stand-in for WMI (Windows Management Instrumentation), which is part of Windows: the
// instances come from an XML repository file instead of the machine.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace System.Management
{
	/// <summary>
	/// The repository: each child element of the root is an instance named by its class, and
	/// its child elements are its properties; an instance's first property is its key. The
	/// file is the setting WMI_REPOSITORY, else repository.xml beside this assembly (where it was
	/// loaded from, should the runner shadow-copy it), and it is read again at each call.
	/// </summary>
	internal static class Repository
	{
		private static string FileName
		{
			get
			{
				string setting = Environment.GetEnvironmentVariable("WMI_REPOSITORY");
				return string.IsNullOrEmpty(setting) ? Path.Combine(Path.GetDirectoryName(new Uri(typeof(Repository).Assembly.CodeBase).LocalPath), "repository.xml") : setting;
			}
		}

		internal static List<XElement> Instances(string className)
		{
			return XDocument.Load(FileName).Root.Elements(className).ToList();
		}

		/// <summary>
		/// A class's properties are the names its instances use, in order of first appearance.
		/// </summary>
		internal static List<string> PropertyNames(List<XElement> instances)
		{
			return instances.SelectMany(instance => instance.Elements()).Select(property => property.Name.LocalName).Distinct().ToList();
		}
	}
}
