/*
 * Defines the exchange row and the helper that reads and writes it. ExchangeItem is a plain
 * property bag that the mapper fills from rows and reads when inserting or updating.
 * ExchangeItemHelper maps each of its methods to one statement id: Select, SelectItemToWork,
 * MarkAsWorked, Insert, Update or Delete. All of them go through the mapper that is shared across
 * every Helper subclass.
 */
using System;
using System.Collections;
using IBatisNet.Common.Exceptions;
using IBatisNet.Common.Utilities;
using IBatisNet.DataMapper;
using IBatisNet.DataMapper.Configuration;

namespace ElraVan.WorkflowEngine.Scheduler.Data
{
	/// <summary>
	/// One exchange record, with a source, object, target, priority and an XML payload, plus a flag
	/// recording whether it has been processed.
	/// </summary>
	public class ExchangeItem
	{
		//constants
		public const string ACTIVITY_OBJECT = "Activity";
		//private fields
		private int _Id;		
		private string _Source;	
		private string _Object;	
		private string _Target;	
		private int _Priority;	
		private string _ProcessXML; 
		/// <summary>
		/// A newly constructed item starts with false here, and Id and Priority start at 0.
		/// </summary>
		private bool _Worked;

		//public properties
		public int Id 
		{ 
			get
			{
				return _Id;
			}
			set
			{
				_Id = value;
			}
		}
		public string Source 
		{ 
			get
			{
				return _Source;
			}
			set
			{
				_Source = value;
			}
		}
		public string Object 
		{ 
			get
			{
				return _Object;
			}
			set
			{
				_Object = value;
			}
		}
		public string Target 
		{ 
			get
			{
				return _Target;
			}
			set
			{
				_Target = value;
			}
		}
		public int Priority 
		{ 
			get
			{
				return _Priority;
			}
			set
			{
				_Priority = value;
			}
		}
		public string ProcessXML 
		{ 
			get
			{
				return _ProcessXML;
			}
			set
			{
				_ProcessXML = value;
			}
		}
		public bool Worked 
		{ 
			get
			{
				return _Worked;
			}
			set
			{
				_Worked = value;
			}
		}
	}
	/// <summary>
	/// Handler for data extraction from database and object generation
	/// </summary>
	public class ExchangeItemHelper : Helper
	{
		/// <summary>
		/// Looks up one row by id. iBATIS returns null when no row matches, and the cast lets that
		/// null through to the caller.
		/// </summary>
		public ExchangeItem Select(int id)
		{
			return (ExchangeItem) Mapper().QueryForObject("Select", id);
		}
		
		/// <summary>
		/// Returns whatever rows the SelectItemToWork statement chooses as pending. An empty list
		/// means there is nothing to process.
		/// </summary>
		public IList SelectItemToWork()
		{
			return Mapper().QueryForList("SelectItemToWork", null);
		}
		
		/// <summary>
		/// Returns the number of rows the update touched, which is 0 when no row has that id.
		/// </summary>
		public int MarkAsWorked(int id)
		{
			return Mapper().Update("MarkAsWorked", id);
		}

		public int Insert(ExchangeItem item)
		{
			// The value that the mapper's Insert returns is discarded.
			Mapper().Insert("Insert", item);
			// Returns 1 whenever the insert does not throw, so this does not report an actual row
			// count.
			return 1;			
		}
		
		public int Update(ExchangeItem item)
		{
			return Mapper().Update("Update", item);
		}
		
		/// <summary>
		/// Returns the number of rows deleted, which is 0 for an unknown id.
		/// </summary>
		public int Delete(int id)
		{
			return Mapper().Delete("Delete", id);
		}
	}
}
