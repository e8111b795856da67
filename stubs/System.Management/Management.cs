// Stand-in for WMI (Windows Management Instrumentation), which is part of Windows: only the
// members the viewer calls, answering from the XML repository (see Repository.cs).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace System.Management
{
	public class ObjectQuery
	{
		public string QueryString { get; set; }
	}

	/// <summary>Not used by the stand-in; only the type of an argument.</summary>
	public class EnumerationOptions
	{
	}

	public class ManagementPath
	{
		public string ClassName { get; set; }
	}

	public class PropertyData
	{
		internal PropertyData(string name, object value)
		{
			Name = name;
			Value = value;
		}

		public string Name { get; private set; }
		public object Value { get; private set; }
	}

	public class PropertyDataCollection : IEnumerable
	{
		internal List<PropertyData> Items = new List<PropertyData>();

		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}

	public class ManagementObjectCollection : ICollection
	{
		private readonly List<ManagementObject> Items;

		internal ManagementObjectCollection(List<ManagementObject> items)
		{
			Items = items;
		}

		public int Count { get { return Items.Count; } }
		public bool IsSynchronized { get { return false; } }
		public object SyncRoot { get { return Items; } }

		public void CopyTo(Array array, int index)
		{
			((ICollection)Items).CopyTo(array, index);
		}

		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}

	/// <summary>
	/// Answers queries of the form "Select * From &lt;Class&gt;" with every instance of the class.
	/// </summary>
	public class ManagementObjectSearcher
	{
		public ObjectQuery Query { get; set; } = new ObjectQuery();

		public ManagementObjectCollection Get()
		{
			string className = Query.QueryString.Trim().Split(' ').Last();
			List<XElement> instances = Repository.Instances(className);
			return new ManagementObjectCollection(instances.Select(instance => new ManagementObject(className, instance, instances)).ToList());
		}
	}

	public class ManagementClass
	{
		public ManagementClass(string className)
		{
			Properties = new PropertyDataCollection();
			foreach (string name in Repository.PropertyNames(Repository.Instances(className)))
			{
				Properties.Items.Add(new PropertyData(name, null));
			}
		}

		public PropertyDataCollection Properties { get; private set; }
	}

	public class ManagementObject
	{
		private readonly string ClassName;
		private readonly string KeyName;
		private readonly string KeyValue;

		/// <summary>Binds to the instance at a path such as Win32_Process.Handle='1044'.</summary>
		public ManagementObject(string path)
		{
			string[] parts = ParsePath(path);
			ClassName = parts[0];
			KeyName = parts[1];
			KeyValue = parts[2];
			Get();
		}

		internal ManagementObject(string className, XElement instance, List<XElement> instances)
		{
			ClassName = className;
			KeyName = instance.Elements().First().Name.LocalName;
			KeyValue = instance.Elements().First().Value;
			Bind(instances);
		}

		public ManagementPath ClassPath
		{
			get { return new ManagementPath { ClassName = ClassName }; }
		}

		/// <summary>
		/// Every property of the class, with null where this instance has no value.
		/// </summary>
		public PropertyDataCollection Properties { get; private set; }

		public object this[string propertyName]
		{
			get
			{
				PropertyData property = Properties.Items.Find(item => item.Name == propertyName);
				return property == null ? null : property.Value;
			}
		}

		/// <summary>Reads the instance again from the repository.</summary>
		public void Get()
		{
			Bind(Repository.Instances(ClassName));
		}

		/// <summary>
		/// The objects at relatedRole of those instances of the association class that name this
		/// object in another role. The other arguments are not used.
		/// </summary>
		public ManagementObjectCollection GetRelated(string relatedClass, string relationshipClass, string relationshipQualifier, string relatedQualifier, string relatedRole, string thisRole, bool classDefinitionsOnly, EnumerationOptions options)
		{
			List<ManagementObject> related = new List<ManagementObject>();
			foreach (XElement association in Repository.Instances(relationshipClass))
			{
				XElement target = association.Element(relatedRole);
				if (target != null && association.Elements().Any(role => role != target && Names(role.Value)))
				{
					related.Add(new ManagementObject(target.Value));
				}
			}
			return new ManagementObjectCollection(related);
		}

		private void Bind(List<XElement> instances)
		{
			XElement instance = instances.Find(item => (string)item.Element(KeyName) == KeyValue);
			Properties = new PropertyDataCollection();
			foreach (string name in Repository.PropertyNames(instances))
			{
				XElement property = instance == null ? null : instance.Element(name);
				Properties.Items.Add(new PropertyData(name, property == null ? null : property.Value));
			}
		}

		private bool Names(string path)
		{
			string[] parts = ParsePath(path);
			return parts[0] == ClassName && (this[parts[1]] as string) == parts[2];
		}

		/// <summary>
		/// Splits Class.Key='value' (or "value") into the class, the key and the value.
		/// </summary>
		private static string[] ParsePath(string path)
		{
			int dot = path.IndexOf('.');
			int equals = path.IndexOf('=', dot);
			return new string[] { path.Substring(0, dot), path.Substring(dot + 1, equals - dot - 1), path.Substring(equals + 2, path.Length - equals - 3) };
		}
	}
}
