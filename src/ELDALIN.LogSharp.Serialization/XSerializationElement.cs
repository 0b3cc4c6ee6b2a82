/*
 * Maps values to and from named child elements of one wrapped XElement. Writing turns each value
 * into a child element. Enums, type names, IConvertible values and TimeSpan become text;
 * IXSerializable objects and lists become nested elements; an optional Type attribute records the
 * runtime type and a Null attribute marks null. Reading reverses the same dispatch and resolves
 * any Type attribute through the host's serialization service. List items are children named
 * Item0, Item1 and so on, numbered by a counter held on each wrapper. WriteObjectFields and
 * ReadObjectFields apply this to members marked with XSerializableFieldAttribute.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

using ELDALIN.LogSharp.Common;
using ELDALIN.LogSharp.Facade;

#endregion

namespace ELDALIN.LogSharp.XSerializationService
{
	public class XSerializationElement : IOutputXSerializationElement, IInputXSerializationElement
	{
		#region Constructors

		/// <summary>
		/// Creates a new root element with no parent; its content is built through AddChildElement,
		/// Write and WriteList.
		/// </summary>
		public XSerializationElement(string pName)
		{
			if (pName == null)
			{
				throw new ArgumentNullException("pName");
			}

			mXElement = new XElement(pName);
		}

		/// <summary>
		/// Wraps an existing element without copying it, so writes through this wrapper change the
		/// caller's tree; the list item counter starts at zero.
		/// </summary>
		internal XSerializationElement(XElement pXElement)
		{
			if (pXElement == null)
			{
				throw new ArgumentNullException("pXElement");
			}

			mXElement = pXElement;
		}

		#endregion //Constructors

		#region Methods

		
		/// <summary>
		/// Walks the runtime type and each base type up to object, so private fields declared on
		/// base classes are also seen. An auto property's backing field is swapped for its
		/// property, so the attribute is checked on the property. Members are returned most-derived
		/// type first.
		/// </summary>
		private List<MemberInfo> getSerializableFields(object pObject)
		{
			List<MemberInfo> lMemberInfos = new List<MemberInfo>();
			Type lType = pObject.GetType();
			do
			{
				FieldInfo[] lFields = lType.GetFields(BINDING_ALL);
				foreach (FieldInfo lField in lFields)
				{
					MemberInfo lMemberInfo = getAutoProperty(lField);
					lMemberInfo = lMemberInfo ?? lField;
					object[] lCustomAttributes = lMemberInfo.GetCustomAttributes(typeof(XSerializableFieldAttribute), false);
					if (lCustomAttributes.Length > 0)
					{
						lMemberInfos.Add(lMemberInfo);
					}
				}

				lType = lType.BaseType;
			} while (lType != typeof(object));

			return lMemberInfos;
		}

		#endregion //Methods

		#region IInputXSerializationElement

		#region Methods

		/// <summary>
		/// Returns false instead of throwing, because getElement is called with pMustExist false.
		/// </summary>
		public bool IsChildElementExist(string pKey)
		{
			XSerializationElement lElement = getElement(pKey, false);
			return lElement != null;
		}

		public IInputXSerializationElement GetChildElement(string pKey)
		{
			return getElement(pKey, false);
		}

		public T Read<T>(string pKey)
		{
			if (pKey == null)
			{
				throw new ArgumentNullException("pKey");
			}

			return (T)Read(pKey, typeof(T));
		}

		public object Read(string pKey, Type pType)
		{
			if (pKey == null)
			{
				throw new ArgumentNullException("pKey");
			}

			// The key must exist; a missing child throws with this element's path in the message.
			XElement lXElement = getXElement(pKey, true);

			var lTypeAttr = lXElement.Attribute("Type");
			if (lTypeAttr != null)
			{
				// A resolved Type attribute overrides pType when compatible, e.g. expected Animal
				// and attribute naming a subclass Dog yields a Dog; an incompatible type throws,
				// and an unresolved name falls back to pType.
				Type lResolvedType = AppFacade.Host.XSerializationService.ResolveType(lTypeAttr.Value);
				if (lResolvedType != null && pType != null && !pType.IsAssignableFrom(lResolvedType))
				{
					throw new ApplicationException("Type specified in xml is not compatible with expected type: " + pType.FullName);
				}
				pType = lResolvedType ?? pType;
			}
			// With no type but a Null attribute, execution continues: IsAssignableFrom(null) is
			// false, so the next block returns null.
			if (pType == null && lXElement.Attribute("Null") == null)
			{
				throw new ArgumentException("Type was not specified and not found in xml");
			}

			// Value types are never read as null; a Null attribute on them is ignored and the
			// element text is parsed.
			if (!typeof(ValueType).IsAssignableFrom(pType))
			{
				var lNullAttr = lXElement.Attribute("Null");
				if (lNullAttr != null)
				{
					return null;
				}
			}

			// Enums are tested before IConvertible because enums also implement it; the text is
			// the member name produced by ToString in write.
			if (typeof(Enum).IsAssignableFrom(pType))
			{
				string lValueStr = lXElement.Value;
				return Enum.Parse(pType, lValueStr);
			}

			if (typeof(Type) == pType)
			{
				string lTypeName = lXElement.Value;
				return AppFacade.Host.XSerializationService.ResolveType(lTypeName);
			}

			// Covers strings and primitives: the text is converted with a null format provider,
			// matching ToString(null) on the write side.
			if (typeof(IConvertible).IsAssignableFrom(pType))
			{
				string lValueStr = lXElement.Value;
				return ((IConvertible)lValueStr).ToType(pType, null);
			}

			if (typeof(TimeSpan) == pType)
			{
				string lValueStr = lXElement.Value;
				return TimeSpan.Parse(lValueStr);
			}

			if (typeof(IXSerializable).IsAssignableFrom(pType))
			{
				IXSerializable lValue;
				try
				{
					// A parameterless constructor is required; the new instance then loads itself
					// from the child element through readInto.
					lValue = (IXSerializable)Activator.CreateInstance(pType);
				}
				catch (MissingMethodException e)
				{
					throw new ApplicationException("Type must have parameterless constructor: " + pType.FullName, e);
				}

				readInto(pKey, lValue);
				return lValue;
			}

			if (typeof(IList).IsAssignableFrom(pType))
			{
				IList lList = (IList)Activator.CreateInstance(pType);
				ReadListInto(pKey, lList);
				return lList;
			}

			throw new ApplicationException("Cannot read unsupported type: " + pType.FullName);
		}

		public void Read<T>(string pKey, out T pValue)
		{
			if (pKey == null)
			{
				throw new ArgumentNullException("pKey");
			}

			pValue = (T)Read(pKey, typeof(T));
		}

		public void ReadInto<T>(string pKey, T pValue) where T : class, IXSerializable
		{
			readInto(pKey, pValue);
		}

		/// <summary>
		/// List&lt;object&gt; has a non-sealed item type, so ReadListInto passes null and each item
		/// relies on its own Type or Null attribute.
		/// </summary>
		public IList ReadList(string pKey)
		{
			List<object> lList = new List<object>();
			readInto(pKey, lList);

			return lList;
		}

		public void ReadListInto(string pKey, IList pList, Type pItemType)
		{
			// Every child of the list element counts as an item, read as Item0 through Item(n-1).
			int lListLength = getListLength(pKey);

			// getElement returns a fresh wrapper whose counter is zero, which is why readListItem
			// starts at Item0.
			XSerializationElement lElement = getElement(pKey, true);

			for (int lIndex = 0; lIndex < lListLength; lIndex++)
			{
				object lItem = lElement.readListItem(pItemType);
				pList.Add(lItem);
			}
		}

		public void ReadListInto<TItem>(string pKey, IList pList)
		{
			ReadListInto(pKey, pList, typeof(TItem));
		}

		public void ReadListInto(string pKey, IList pList)
		{
			// A sealed generic argument is taken as the item type, mirroring writeList, which
			// omits Type attributes in just that case; otherwise each item's Type attribute
			// decides.
			Type lItemType = null;
			Type lListType = pList.GetType();
			if (lListType.IsGenericType)
			{
				Type lGenericArgType = lListType.GetGenericArguments()[0];
				if (lGenericArgType.IsSealed)
				{
					lItemType = lGenericArgType;
				}
			}

			ReadListInto(pKey, pList, lItemType);
		}

		public void ReadObjectFields(object pObject)
		{
			if (pObject == null)
			{
				throw new ArgumentNullException("pObject");
			}

			List<MemberInfo> lMis = getSerializableFields(pObject);

			foreach (MemberInfo lMi in lMis)
			{							
				if (lMi is FieldInfo)
				{
					FieldInfo lFi = (FieldInfo)lMi;
					// A read-only field cannot be reassigned, so its existing instance is filled
					// in place through readInto, which accepts only IXSerializable or IList
					// values.
					if (lFi.IsInitOnly)
					{
						if (typeof(ValueType).IsAssignableFrom(lFi.FieldType))
						{
							throw new ApplicationException("Cannot read into read-only ValueType field");
						}
						
						object lValue = lFi.GetValue(pObject);
						if(null == lValue)
						{
							throw new ApplicationException("Cannot read into read-only null field");
						}
						readInto(lMi.Name, lValue);
					}
					else
					{
						// Writable fields and properties receive a newly read value; a property
						// must have a setter.
						object lValue = Read(lMi.Name, lFi.FieldType);
						lFi.SetValue(pObject, lValue);
					}
				}
				else
				{
					PropertyInfo lPi = (PropertyInfo)lMi;
					object lValue = Read(lMi.Name, lPi.PropertyType);
					lPi.SetValue(pObject, lValue, null);
				}
			}
		}

		#endregion //Methods

		#region Methods - helper

		private XSerializationElement getElement(string pKey, bool pMustExist)
		{
			if (pKey == null)
			{
				throw new ArgumentNullException("pKey");
			}

			XElement lXElement = getXElement(pKey, pMustExist);
			if (lXElement == null)
			{
				return null;
			}

			return new XSerializationElement(lXElement);
		}

		private int getListLength(string pListKey)
		{
			XElement lXElement = getXElement(pListKey, true);
			return lXElement.Elements().Count();
		}

		private XElement getXElement(string pKey, bool pMustExist)
		{
			// Only direct children are searched, and the first one with a matching name is used.
			XElement lXElement = mXElement.Element(pKey);
			if (lXElement == null)
			{
				if (pMustExist)
				{
					string lMessage = string.Format("Child element {0} was not found for element {1}", pKey, getXPath());
					throw new ApplicationException(lMessage);
				}
			}

			return lXElement;
		}

		private string getXPath()
		{
			StringBuilder lStringBuild = new StringBuilder();
			// Ancestors come nearest first, so they are reversed to give a root-first path such as
			// Root\Settings\Item0.
			foreach (XElement lAncestor in mXElement.Ancestors().Reverse())
			{
				lStringBuild.Append(lAncestor.Name.LocalName);
				lStringBuild.Append(@"\");
			}

			lStringBuild.Append(mXElement.Name.LocalName);
			return lStringBuild.ToString();
		}

		private void readInto(string pKey, object pValue)
		{
			if (pKey == null)
			{
				throw new ArgumentNullException("pKey");
			}

			if (pValue == null)
			{
				throw new ArgumentNullException("pValue");
			}

			// The object loads its own content from the child element named by the key.
			if (pValue is IXSerializable)
			{
				XSerializationElement lElement = getElement(pKey, true);

				IXSerializable lXSerializable = (IXSerializable)pValue;
				lXSerializable.Load(lElement);
				return;
			}

			if (pValue is IList)
			{
				ReadListInto(pKey, (IList)pValue);
				return;
			}

			throw new ApplicationException("Cannot read into unsupported type: " + pValue.GetType().FullName);
		}

		private object readListItem(Type pItemType)
		{
			// The counter is advanced before Read, so an item that fails to read still uses up its
			// index.
			string lItemKey = LIST_ITEM_KEY + mNextListItemIndex;
			mNextListItemIndex++;
			return Read(lItemKey, pItemType);
		}

		#endregion //Methods - helper

		#endregion //IInputXSerializationElement

		#region IOutputXSerializationElement

		/// <summary>
		/// The child is appended after any existing children; the returned wrapper has its own
		/// counter at zero.
		/// </summary>
		public IOutputXSerializationElement AddChildElement(string pKey)
		{
			XElement lXElement = new XElement(pKey);
			mXElement.Add(lXElement);
			return new XSerializationElement(lXElement);
		}

		public void Save(string pFilePath)
		{
			mXElement.Save(pFilePath);
		}

		public void Write(string pKey, object pValue)
		{
			if (pKey == null)
			{
				throw new ArgumentNullException("pKey");
			}

			bool lIncludeItemType = shouldSpecifyType(pValue);
			write(pKey, pValue, lIncludeItemType);
		}

		public void Write(string pKey, object pValue, bool pIncludeItemType)
		{
			if (pKey == null)
			{
				throw new ArgumentNullException("pKey");
			}

			write(pKey, pValue, pIncludeItemType);
		}

		public void WriteList(string pKey, IEnumerable pList, bool pIncludeItemType)
		{
			if (pList == null)
			{
				throw new ArgumentNullException("pList");
			}

			XSerializationElement lElement = (XSerializationElement) AddChildElement(pKey);
			writeList(pList, lElement, pIncludeItemType);
		}

		public void WriteObjectFields(object pObject)
		{
			if (pObject == null)
			{
				throw new ArgumentNullException("pObject");
			}

			List<MemberInfo> lMis = getSerializableFields(pObject);

			foreach (MemberInfo lMi in lMis)
			{
				object lValue = getMemberValue(lMi, pObject);
				Write(lMi.Name, lValue);
			}
		}

		#endregion //IOutputXSerializationElement

		#region Methods - helpers

		private object getMemberValue(MemberInfo pMi, object pObject)
		{
			if (pMi is FieldInfo)
			{
				return ((FieldInfo)pMi).GetValue(pObject);
			}
			
			return ((PropertyInfo)pMi).GetValue(pObject, null);
		}

		private bool shouldSpecifyType(object pValue)
		{
			// Lists and Type values never get a Type attribute; other values get one only when the
			// runtime type is not sealed, e.g. an int gets none while a non-sealed class gets its
			// full name.
			if (pValue == null || pValue is IList || pValue is Type)
			{
				return false;
			}

			Type lValueType = pValue.GetType();
			return !lValueType.IsSealed;
		}

		private void write(string pKey, object pValue, bool pSpecifyType)
		{
			XElement lElement = new XElement(pKey);
			if (pSpecifyType && pValue != null)
			{
				// FullName carries no assembly, so ResolveType on the reading side tries
				// Type.GetType and then the known assemblies.
				lElement.Add(new XAttribute("Type", pValue.GetType().FullName));
			}

			mXElement.Add(lElement);

			if (pValue == null)
			{
				// Read checks only that this attribute exists, not its value.
				lElement.Add(new XAttribute("Null", "True"));
				return;
			}

			if (pValue is Enum)
			{
				string lValueStr = pValue.ToString();
				lElement.Add(lValueStr);
				return;
			}

			if (pValue is Type)
			{
				string lValue = ((Type)pValue).FullName;
				lElement.Add(lValue);
				return;
			}

			if (pValue is IConvertible)
			{
				string lValueStr = ((IConvertible)pValue).ToString(null);
				lElement.Add(lValueStr);
				return;
			}

			if (pValue is TimeSpan)
			{
				string lValueStr = ((TimeSpan)pValue).ToString();
				lElement.Add(lValueStr);
				return;
			}

			// IXSerializable is tested before IEnumerable, so a serializable collection saves
			// itself instead of being written item by item.
			if (pValue is IXSerializable)
			{
				XSerializationElement lXsElement = new XSerializationElement(lElement);
				((IXSerializable)pValue).Save(lXsElement);
				return;
			}

			if (pValue is IEnumerable)
			{
				XSerializationElement lXsElement = new XSerializationElement(lElement);
				writeList((IEnumerable)pValue, lXsElement);
				return;
			}

			throw new ApplicationException("Object of unsupported type: " + pValue.GetType().FullName);
		}

		private void writeList(IEnumerable pList, XSerializationElement pElement)
		{
			// Item types are recorded unless the list's first generic argument is sealed, e.g.
			// List<int> items get no attribute and List<object> items do.
			bool lIncludeItemType = true;
			Type lListType = pList.GetType();
			if (lListType.IsGenericType)
			{
				Type lGenericArgType = lListType.GetGenericArguments()[0];
				if (lGenericArgType.IsSealed)
				{
					lIncludeItemType = false;
				}
			}

			writeList(pList, pElement, lIncludeItemType);
		}

		private void writeList(IEnumerable pList, XSerializationElement pElement, bool pIncludeItemType)
		{						
			foreach (object lItem in pList)
			{
				// Items are numbered through pElement's counter, not this wrapper's.
				pElement.writeListItem(lItem, pIncludeItemType);
			}
		}

		private void writeListItem(object pValue, bool pIncludeItemType)
		{
			string lItemKey = LIST_ITEM_KEY + mNextListItemIndex;
			// The index advances after the write, so items are numbered in enumeration order from
			// the wrapper's current count.
			write(lItemKey, pValue, pIncludeItemType);
			mNextListItemIndex++;
		}

		private PropertyInfo getAutoProperty(FieldInfo pFieldInfo)
		{
			// Backing fields of auto properties are named like <Name>k__BackingField; the regex
			// extracts Name, and the property is looked up on ReflectedType, the hierarchy level
			// being scanned.
			if (!pFieldInfo.Name.Contains("_BackingField"))
				return null;

			Match match = sRegexAutoProperty.Match(pFieldInfo.Name);
			if (!match.Success)
				return null;

			var name = match.Groups["Name"].Captures[0].Value;
			return pFieldInfo.ReflectedType.GetProperty(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
		}

		private static readonly Regex sRegexAutoProperty = new Regex(@"\<(?<Name>.+)\>k__BackingField",
			RegexOptions.Compiled | RegexOptions.Singleline);

		#endregion //Methods - helpers

		#region Fields

		private const string LIST_ITEM_KEY = "Item";

		private const BindingFlags BINDING_ALL = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		/// <summary>
		/// Next list item index, used by both readListItem and writeListItem on this wrapper and
		/// never reset.
		/// </summary>
		private int mNextListItemIndex;
		private readonly XElement mXElement;

		#endregion //Fields
	}
}
