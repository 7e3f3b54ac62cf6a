using System;
using System.Collections.Specialized;
using IBatisNet.Common.Exceptions;
using IBatisNet.Common.Utilities;
using IBatisNet.DataMapper;
using IBatisNet.DataMapper.Configuration;

namespace ElraVan.WorkflowEngine.Scheduler.Data
{
	/// <summary>
	/// Summary description for Helper.
	/// </summary>
	public class Helper
	{
		/// <summary>
		/// Static, so every helper instance and subclass shares one mapper; volatile lets the
		/// unlocked null check in Mapper see a fully published value.
		/// </summary>
		private static volatile ISqlMapper _mapper = null;

		#region OnConfigured Event Handler
		/// <summary>
		/// Handle the event of the end of the mappings files configuration
		/// </summary>
		/// <param name="obj"></param>
		protected void Configure(object obj)
		{
			// Clearing the shared mapper makes the next Mapper call build it again from the config
			// file.
			_mapper = null;
		}
		#endregion

		#region  SqlMapper

		protected void InitMapper()
		{
			// Passed to the builder, which calls it when the config file changes, so the next
			// Mapper call rebuilds the mapper.
			ConfigureHandler handler = new ConfigureHandler ( Configure );

			DomSqlMapBuilder builder = new DomSqlMapBuilder();
 
			// Passe a new Properties list
			//
			NameValueCollection pro = new NameValueCollection();
			pro.Add("collection2Namespace", "IBatisNet.DataMapper.Test.Domain.LineItemCollection2, IBatisNet.DataMapper.Test");
			pro.Add("nullableInt", "int?");
			builder.Properties = pro;

			try 
			{
				// Needs WF_HOME set; if it is missing the path becomes "\bin\sqlmap.config",
				// relative to the current drive root.
				string strFileName = String.Format("{0}\\bin\\sqlmap.config", Environment.GetEnvironmentVariable("WF_HOME"));

				_mapper = builder.ConfigureAndWatch(strFileName, handler);
			}
			catch (Exception ex)
			{
				// Display inner exception
				for (Exception inner = ex; inner != null; inner = inner.InnerException) 
				{
					Console.WriteLine(inner.Message);
					Console.WriteLine(inner.StackTrace.ToString());
				}
				// Rethrow keeps the original stack trace after writing each nested message to the
				// console.
				throw;
			}
		}

		/// <summary>
		/// Lazily builds the shared mapper once; checking again inside the lock stops two threads
		/// from both calling InitMapper.
		/// </summary>
		public ISqlMapper Mapper()
		{
			if (_mapper  == null) // critical section
				lock (typeof(SqlMapper))
					if (_mapper  == null) // need double check
						InitMapper();

			return _mapper;
		}
		#endregion
	}
}
