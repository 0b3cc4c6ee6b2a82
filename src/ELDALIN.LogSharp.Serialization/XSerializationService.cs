/*
 * Creates, loads and saves root serialization elements and resolves the type names stored in Type
 * attributes. SaveObject writes the object under an Object child of an XSerialization root.
 * LoadObject reads that Object child back from a loaded file, and CloneObject round-trips through
 * an in-memory element.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

using ELDALIN.LogSharp.Common;

#endregion

namespace ELDALIN.LogSharp.XSerializationService
{
	public class XSerializationService : IXSerializationService
	{
		#region IXSerializationService

		#region Methods

		public void AddKnownAssembly(Assembly pAssembly)
		{
			mKnownAssemblies.Add(pAssembly);
		}

		public T CloneObject<T>(T pObj) where T : IXSerializable
		{
			XSerializationElement lXse = new XSerializationElement("Clone");
			lXse.Write(KEY, pObj);
			// Reading back with the runtime type means a subclass passed as its base T is cloned
			// as the subclass.
			return (T) lXse.Read(KEY, pObj.GetType());
		}

		public IOutputXSerializationElement Create(string pName)
		{
			return new XSerializationElement(pName);
		}

		public IInputXSerializationElement Load(string pFileName)
		{			
			XmlReaderSettings lSettings = new XmlReaderSettings();
			// DTDs are skipped and no resolver is set, so no external entities are fetched while
			// parsing.
			lSettings.DtdProcessing = DtdProcessing.Ignore;
			lSettings.XmlResolver = null;

			XElement lXml;
			using (XmlReader lXmlReader = XmlReader.Create(pFileName, lSettings))
			{
				lXml = XElement.Load(lXmlReader);
			}
			return new XSerializationElement(lXml);
		}

		public T LoadObject<T>(string pFilePath) where T : IXSerializable
		{
			IInputXSerializationElement lReader = Load(pFilePath);
			return lReader.Read<T>(KEY);
		}

		public Type ResolveType(string pTypeName)
		{
			// Type.GetType finds a name without an assembly only in the calling assembly and the
			// core library. Known assemblies are then searched in the order they were added, and
			// null means the name was not found.
			Type lType = Type.GetType(pTypeName);
			if (lType != null)
			{
				return lType;
			}

			foreach (Assembly lAssembly in mKnownAssemblies)
			{
				lType = lAssembly.GetType(pTypeName);
				if (lType != null)
				{
					return lType;
				}
			}

			return null;
		}

		public void SaveObject<T>(string pFilePath, T pObject) where T : IXSerializable
		{			
			XSerializationElement lXse = new XSerializationElement(XSERIALIZATION);
			lXse.Write(KEY, pObject);
			lXse.Save(pFilePath);
		}

		#endregion //Methods

		#endregion //IXSerializationService

		#region Fields

		private const string KEY = "Object";
		private const string XSERIALIZATION = "XSerialization";

		private List<Assembly> mKnownAssemblies = new List<Assembly>();

		#endregion //Fields
	}
}
