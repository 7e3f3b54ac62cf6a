/*
 * Holds a list of Report entries read from a Reports XML element and written back to one, and can
 * reorder them. Parse clears the set, then wraps each Report child in an XMLReport. GetXMLNode
 * writes the entries in their current order. Sort orders the underlying list by report Date or
 * Text, then reverses it when descending order is asked for.
 */
using System;
using System.Collections;
using System.Xml;
using bOSdotNET.XML;
using bOSdotNET.XML.Data;

namespace ElraVan.WorkflowEngine.DataModel.WorkflowProcesses
{
	public class XMLReports : XMLObjectSet
	{

		#region constant(s)
		public const string MAIN_NODE = "Reports";

		private const string REPORT_NODE = "Report";

		#endregion

		#region constructor(s)
		public XMLReports ()
		{
			Init();
		}
		
		public XMLReports (XmlNode nodeList)
		{
			Parse (nodeList);
		}
		#endregion	
		
		#region public method(s)
		public override void Init ()
		{			
			RemoveAll();
		}
		
		public override void Parse (XmlNode nodeList)
		{		
			Init();

			XmlNode currNode = null;			

			// Children with any other name are skipped.
			for (int i = 0; i < nodeList.ChildNodes.Count; i++)
			{
				currNode = nodeList.ChildNodes [i];
				switch (currNode.Name)
				{
					case REPORT_NODE:
						this.Add ( new XMLReport (currNode) );
						break;
				}
			}
		}

		public override XMLNode GetXMLNode ()
		{
			XMLNode currNode = new XMLNode(MAIN_NODE);
			
			for (int i = 0; i < this.Count; i++)
				currNode.AddNode ( this[i].GetXMLNode () );
			
			return currNode;
		}

		public void Sort (SortFields sortField, bool isAscending)
		{

			// A SortFields value other than Date or Text leaves the order unchanged, but the list
			// is still reversed when isAscending is false.
			switch (sortField)
			{
				case SortFields.Date:
					this.InnerList.Sort( new DateComparer() );
					break;
				case SortFields.Text:
					this.InnerList.Sort( new TextComparer() );
					break;
			}

			// Descending order is produced by reversing the ascending result rather than by using
			// a separate comparer.
			if (!isAscending)
			{
				this.InnerList.Reverse();
			}
		}
		
		public enum SortFields
		{
			Date,
			Text
		}

		private sealed class DateComparer : IComparer 
		{
			public  int Compare(object x,object y)
			{
				XMLReport xmlReport1=(XMLReport)x;
				XMLReport xmlReport2=(XMLReport)y;

				// Date is compared as a string by culture rules, so the order is
				// chronological only if every date uses the same sortable format. A null Date on
				// the left throws.
				return (xmlReport1.Date.CompareTo(xmlReport2.Date));
			}
		}
		/// <summary>
		/// Text is compared with culture-sensitive string comparison. A null Text on the left
		/// throws.
		/// </summary>
		private sealed class TextComparer : IComparer 
		{
			public  int Compare(object x,object y)
			{
				XMLReport xmlReport1=(XMLReport)x;
				XMLReport xmlReport2=(XMLReport)y;

				return (xmlReport1.Text.CompareTo(xmlReport2.Text));
			}
		}

		#endregion

	}
}
