// Replacement of IBatisNet's DataMapper (no registry serves it): only the members part 003 calls.
// sqlmap.config:  <sqlMapConfig connectionString="..."> <sqlMap file="maps/X.xml"/> ... </sqlMapConfig>
//                 (map file paths relative to the config's folder)
// map file:       <sqlMap> <statement id="..." resultClass="Namespace.Type"> SQL </statement> ... </sqlMap>
// In the SQL, #Name# is the parameter object's property Name, or the parameter itself when it has no
// such property (a plain int id). <isSet property="Name">clause</isSet> keeps the clause only when
// that value is set: not null, not "" and not its type's default (0, false, DateTime.MinValue).
// No comments inside a statement: they would go into the SQL.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Dapper;
using Npgsql;

namespace IBatisNet.Common.Exceptions
{
	public class DataMapperException : Exception
	{
		public DataMapperException(string sMessage) : base(sMessage) {}
	}
}

namespace IBatisNet.Common.Utilities
{
	public delegate void ConfigureHandler(object obj);
}

namespace IBatisNet.DataMapper
{
	using IBatisNet.Common.Exceptions;

	public interface ISqlMapper
	{
		IList QueryForList(string sStatementId, object parameterObject);
		object QueryForObject(string sStatementId, object parameterObject);
		object Insert(string sStatementId, object parameterObject);
		int Update(string sStatementId, object parameterObject);
		int Delete(string sStatementId, object parameterObject);
	}

	public class SqlMapper : ISqlMapper
	{
		#region private variables
		private string sConnectionString;
		private Dictionary<string, XmlElement> vStatements = new Dictionary<string, XmlElement>();
		#endregion

		#region constructor
		public SqlMapper(string sConnectionString)
		{
			this.sConnectionString = sConnectionString;
		}
		#endregion

		#region public methods
		public void AddStatement(XmlElement xmlStatement)
		{
			vStatements[xmlStatement.GetAttribute("id")] = xmlStatement;
		}
		public IList QueryForList(string sStatementId, object parameterObject)
		{
			return Run(sStatementId, parameterObject, (xmlStatement, c, sSql, vParams) => new ArrayList(c.Query(ResultClass(xmlStatement), sSql, vParams).ToList()));
		}
		public object QueryForObject(string sStatementId, object parameterObject)
		{
			return Run(sStatementId, parameterObject, (xmlStatement, c, sSql, vParams) => c.QueryFirstOrDefault(ResultClass(xmlStatement), sSql, vParams));
		}
		/// <summary>
		/// Returns the first column of the statement's result (the new key, with RETURNING), or null.
		/// </summary>
		public object Insert(string sStatementId, object parameterObject)
		{
			return Run(sStatementId, parameterObject, (xmlStatement, c, sSql, vParams) => c.ExecuteScalar(sSql, vParams));
		}
		public int Update(string sStatementId, object parameterObject)
		{
			return Run(sStatementId, parameterObject, (xmlStatement, c, sSql, vParams) => c.Execute(sSql, vParams));
		}
		public int Delete(string sStatementId, object parameterObject)
		{
			return Update(sStatementId, parameterObject);
		}
		#endregion

		#region private methods
		private T Run<T>(string sStatementId, object parameterObject, Func<XmlElement, NpgsqlConnection, string, DynamicParameters, T> work)
		{
			XmlElement xmlStatement;
			if (!vStatements.TryGetValue(sStatementId, out xmlStatement))
				throw new DataMapperException("No mapped statement with id " + sStatementId);
			DynamicParameters vParams = new DynamicParameters();
			string sSql = Regex.Replace(Sql(xmlStatement, parameterObject), "#(\\w+)#", match =>
			{
				vParams.Add(match.Groups[1].Value, Value(parameterObject, match.Groups[1].Value));
				return "@" + match.Groups[1].Value;
			});
			using (NpgsqlConnection c = new NpgsqlConnection(sConnectionString))
				return work(xmlStatement, c, sSql, vParams);
		}
		private static string Sql(XmlNode xmlNode, object parameterObject)
		{
			string sSql = "";
			foreach (XmlNode xmlChild in xmlNode.ChildNodes)
				if (!(xmlChild is XmlElement))
					sSql += " " + xmlChild.Value;
				else if (IsSet(Value(parameterObject, ((XmlElement) xmlChild).GetAttribute("property"))))
					sSql += Sql(xmlChild, parameterObject);
			return sSql;
		}
		private static object Value(object parameterObject, string sName)
		{
			System.Reflection.PropertyInfo property = parameterObject == null ? null : parameterObject.GetType().GetProperty(sName);
			return property == null ? parameterObject : property.GetValue(parameterObject, null);
		}
		private static bool IsSet(object value)
		{
			return value != null && !value.Equals("") && !(value is ValueType && value.Equals(Activator.CreateInstance(value.GetType())));
		}
		private static Type ResultClass(XmlElement xmlStatement)
		{
			string sName = xmlStatement.GetAttribute("resultClass");
			return AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(sName)).FirstOrDefault(type => type != null);
		}
		#endregion
	}
}

namespace IBatisNet.DataMapper.Configuration
{
	public class DomSqlMapBuilder
	{
		#region public properties
		public NameValueCollection Properties { get; set; }
		#endregion

		#region public methods
		public ISqlMapper Configure(string sFileName)
		{
			sFileName = sFileName.Replace('\\', Path.DirectorySeparatorChar);
			XmlDocument xmlConfig = new XmlDocument();
			xmlConfig.Load(sFileName);
			SqlMapper mapper = new SqlMapper(xmlConfig.DocumentElement.GetAttribute("connectionString"));
			foreach (XmlElement xmlMap in xmlConfig.GetElementsByTagName("sqlMap"))
			{
				XmlDocument xmlMapFile = new XmlDocument();
				xmlMapFile.Load(Path.Combine(Path.GetDirectoryName(sFileName), xmlMap.GetAttribute("file")));
				foreach (XmlElement xmlStatement in xmlMapFile.GetElementsByTagName("statement"))
					mapper.AddStatement(xmlStatement);
			}
			return mapper;
		}
		/// <summary>
		/// Like Configure, and calls the handler once when the config file changes (a new mapper watches anew).
		/// </summary>
		public ISqlMapper ConfigureAndWatch(string sFileName, IBatisNet.Common.Utilities.ConfigureHandler handler)
		{
			ISqlMapper mapper = Configure(sFileName);
			sFileName = sFileName.Replace('\\', Path.DirectorySeparatorChar);
			FileSystemWatcher watcher = new FileSystemWatcher(Path.GetDirectoryName(Path.GetFullPath(sFileName)), Path.GetFileName(sFileName));
			watcher.Changed += (sender, e) => { watcher.EnableRaisingEvents = false; handler(null); };
			watcher.EnableRaisingEvents = true;
			return mapper;
		}
		#endregion
	}
}
