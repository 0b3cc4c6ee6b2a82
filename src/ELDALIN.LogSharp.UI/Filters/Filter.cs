/*
 * A filter node holding a condition string, an add type and a list of child filters, so filters
 * can nest. The first two constructors start with an empty child list, and the parameterless one
 * also with an empty condition; the three-argument constructor stores the caller's list reference.
 */
using System;
using System.Collections.Generic;

namespace ELDALIN.LogSharp.UI.Filters
{
    public class Filter : IFilter
    {
        public Filter()
        {
        }

        public Filter(string pCondition)
        {
            m_condition = pCondition;
        }

        public Filter(string pCondition, List<IFilter> pFilters, FilterAddType pAddType)
            : this(pCondition)
        {
            m_filters = pFilters;
            m_addType = pAddType;
        }

        public List<IFilter> Filters
        {
            get { return m_filters; }
        }

        public string Condition
        {
            get { return m_condition; }
            set { m_condition = value; }
        }

        public FilterAddType AddType
        {
            get { return m_addType; }
            set { m_addType = value; }
        }

        private List<IFilter> m_filters = new List<IFilter>();
        private string m_condition = String.Empty;
        private FilterAddType m_addType;
    }
}
