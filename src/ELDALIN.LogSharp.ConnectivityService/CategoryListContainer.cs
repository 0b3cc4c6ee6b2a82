/*
 * Carries the category list through XSerialization: Save writes it under the "CategoryList" key
 * and Load refills the same list from that key.
 */
using System.Collections.Generic;

using ELDALIN.LogSharp.Common;

namespace ELDALIN.LogSharp.Services
{
	/// <summary>
	/// Transports the category list together with the application settings
	/// </summary>
	internal class CategoryListContainer : IXSerializable
	{
		public List<ILogCategory> CategoryList
		{
			get
			{
				return mCategoryList;
			}
		}

		public void Save(IOutputXSerializationElement pElem)
		{
			pElem.WriteList("CategoryList", mCategoryList, false);
		}

		public void Load(IInputXSerializationElement pElem)
		{
			// Cleared first so that loading into a reused container replaces the entries instead
			// of appending to them.
			mCategoryList.Clear();
			pElem.ReadListInto("CategoryList", mCategoryList, typeof(ILogCategory));
		}
		#region private fields
		private readonly List<ILogCategory> mCategoryList = new List<ILogCategory>();
		#endregion private fields
	}
}
