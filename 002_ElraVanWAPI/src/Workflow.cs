/*
 * Managed bindings to the native WAPI.dll workflow engine, grouped into static classes by subject:
 * workflows, users, services, processes, applications, roles, activities, work items, sessions,
 * data types and reports. Every native call takes a Response by ref, and callers treat iCode equal
 * to CODE.EXECUTED as success before using the returned string, usually XML. A few managed helpers
 * chain these calls: they fetch XML from the engine or from files under the scenario DB directory,
 * parse it with the WorkflowEngine.DataModel types and then search it. A failing helper either
 * copies the failing Response into the caller's, returns null, or throws DataTypeException,
 * depending on the helper.
 */
using System;
using System.Runtime.InteropServices;

namespace ElraVan.WAPI
{
	/// <summary>
	/// Each extern maps a C# name to the native export in EntryPoint, and its parameter order must
	/// match that export, so no signature here can be reordered without breaking the marshalled
	/// call.
	/// </summary>
	public class Workflow
	{
		[DllImport("WAPI.dll", EntryPoint="getWorkflowList")]
		public static extern string GetWorkflowList(ref Response response);

		[DllImport("WAPI.dll", EntryPoint="getWorkflowRunningList")]
		public static extern string GetWorkflowRunningList(ref Response response);
		
		[DllImport("WAPI.dll", EntryPoint="addWorkflow")]
		public static extern string AddWorkflow(string sXMLWorkflow, ref Response response);		
	}

	public class Logger
	{

		/// <summary>
		/// Numbering starts at 1, so FATAL is 1 and each later level is one higher, ending with
		/// CODEBLOCK at 7; the native logger receives these integers.
		/// </summary>
		public enum Level:int {FATAL=1,
							   ERROR,
							   WARNING,
							   INFO,
							   DEBUG,
							   CODEPATH,
							   CODEBLOCK};
	
		[DllImport("WAPI.dll", EntryPoint="LoggerLevel")]
		private static extern IntPtr LoggerLevel(string sLog, int iTraceLevel);

		/// <summary>
		/// Log a message in the trace file (auto-log) or the logging destination
		/// </summary>		
		public static void Log(Level level, string sLog){
		
			// The enum is cast to its int value for the native export, and the IntPtr it returns
			// is dropped.
			LoggerLevel(sLog, (int)level);		
		}
	}


	public class User
	{
		[DllImport("WAPI.Dll", EntryPoint="authenticate")]
		public static extern int Authenticate(string sUserKey, string sPassword, ref Response response);
			
		[DllImport("WAPI.Dll", EntryPoint="isInRole")]
		public static extern int IsInRole(string sUserKey, string sRole, ref Response response);

		[DllImport("WAPI.Dll", EntryPoint="getUser")]
		public static extern string GetUser(string sUserKey, ref Response response);

		[DllImport("WAPI.Dll", EntryPoint="getUsers")]
		public static extern string GetUsers(ref Response response);
		
		[DllImport("WAPI.Dll", EntryPoint="getUsersByRole")] 
		public static extern string GetUsersByRole(string sRole, ref Response response);

		[DllImport("WAPI.Dll", EntryPoint="createUser")]
		public static extern void CreateUser(string sUser, ref Response response);

		[DllImport("WAPI.Dll", EntryPoint="updateUser")]
		public static extern void UpdateUser(string sUser, ref Response response);
		
		[DllImport("WAPI.Dll", EntryPoint="deleteUser")]
		public static extern void DeleteUser(string sUserKey, ref Response response);

	}

	public class Service
	{
		[DllImport("WAPI.dll", EntryPoint="getServices")]
		public static extern string GetServices(ref Response response);
		
		[DllImport("WAPI.dll", EntryPoint="getServiceForUser")]
		public static extern string GetServiceForUser(string sUser, ref Response response);
		
		/// <summary>
		/// This overload keeps the name GetServiceForUser but is bound to the native
		/// getServicesForExtendedAttribute export, and the extra attribute name and value arguments
		/// select that binding.
		/// </summary>
		[DllImport("WAPI.dll", EntryPoint="getServicesForExtendedAttribute")]
		public static extern string GetServiceForUser(string sUser, string sAttributeName, string sAttributeValue, ref Response response);
		
		[DllImport("WAPI.dll", EntryPoint="addService")]
		public static extern void AddService(string sService, ref Response response);
		
		[DllImport("WAPI.dll", EntryPoint="deleteService")]
		public static extern void DeleteService(string sServiceName, ref Response response);	

		/// <summary>
		/// Returns the first service in services.xml whose "Context" extended attribute is
		/// "General" and whose Name equals sServiceName. Returns null when none matches. The file
		/// is read from disk on every call, not through the engine. sUser is not used here; a
		/// failed directory lookup returns null with its code in response.
		/// </summary>
		public static ElraVan.WorkflowEngine.DataModel.WorkflowServices.XMLService GetService(string sUser, string sServiceName, ref Response response){

			// A separate Response is used for the directory lookup so that the caller's response
			// is overwritten only when that lookup fails; on a match or on no match it is left as
			// passed in.
			Response dirResponse = new Response();
			string sConfigDir = Session.GetScenarioDBDirectory(ref dirResponse);
			if (dirResponse.iCode != (int) Response.CODE.EXECUTED)
			{
				response = dirResponse;
				return null;
			}
			// With a directory of C:\Scenario the path becomes C:\Scenario\common\services.xml.
			string sPath = string.Format("{0}\\common\\services.xml", sConfigDir);

			ElraVan.WorkflowEngine.DataModel.WorkflowServices.XMLServices xmlServices = new ElraVan.WorkflowEngine.DataModel.WorkflowServices.XMLServices();
			xmlServices.Load(sPath);

			foreach ( ElraVan.WorkflowEngine.DataModel.WorkflowServices.XMLService xmlService in xmlServices )
			{
				// Both tests are ordinal comparisons against zero, so matching is exact and
				// case-sensitive. Services whose Context is anything other than General are
				// skipped even when their Name matches.
				if (xmlService.XMLExtendedAttributes.Get("Context").Value.CompareTo("General") == 0)
					if (xmlService.Name.CompareTo(sServiceName) == 0)
						return xmlService;
						
			}

			// Reached when the file has no General service with that name; response is not changed
			// in this case.
			return null;
		}

	}

	public class Process
	{
		
		
		/// <summary>
		/// The engine returns the new process id through lProcessID, and that id is what the Start,
		/// Get and Set process calls below take.
		/// </summary>
		[DllImport("WAPI.dll", EntryPoint="createNewProcessInstance")]
		public static extern string CreateProcessInstance(string sWorkflowName, ref long lProcessID, ref Response response);
		
		[DllImport("WAPI.dll", EntryPoint="startProcessInstance")]
		public static extern void StartProcessInstance(long lProcessID, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="startProcessInSynchWay")]
		public static extern void StartProcessInstanceInSynchWay(long iProcessID, ref Response response);
		
		[DllImport("WAPI.dll", EntryPoint="getProcessAttribute")]
		public static extern string GetProcessAttribute(string sAttributeName, long iProcessID, ref Response response);
		
		[DllImport("WAPI.dll", EntryPoint="restartProcessInstance")]
		public static extern void RestartProcessInstance(string sActivity, long lProcessID, ref Response response);
		
		[DllImport("WAPI.dll", EntryPoint="setProcessInstanceAttributes")]
		public static extern string SetProcessInstanceAttributes(string xmlAttributes, long lProcessID, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="UpdateProcessInstanceAttributes")]
		public static extern void UpdateProcessInstanceAttributes(string xmlAttributes, long lProcessID, ref Response response);

		/// <summary>
		/// Several process and activity imports take the Response first and the id last, the
		/// reverse of the others, because each follows its own native export.
		/// </summary>
		[DllImport("WAPI.dll", EntryPoint="getProcessInstanceAttributes")]
		public static extern string GetProcessInstanceAttributes(ref Response response, long lProcessID);

		[DllImport("WAPI.dll", EntryPoint="getNextActivityList")]
		public static extern string GetNextActivityList(string sActivity, long lProcessID, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="getActivityResultList")]
		public static extern string GetActivityResultList(string sActivity, long lProcessID, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="getProcessInstance")]
		public static extern string GetProcessInstance(ref Response response, long lProcessID);

		[DllImport("WAPI.dll", EntryPoint="LoadProcessInstance")]
		public static extern string LoadProcessInstance(ref Response response, long lProcessID);

		[DllImport("WAPI.dll", EntryPoint="getProcessHeader")]
		public static extern string GetProcessHeader(ref Response response, long lProcessID);
		
		[DllImport("WAPI.dll", EntryPoint="getNewProcessHeader")]
		public static extern string GetNewProcessHeader(ref Response response, long lProcessID);

		[DllImport("WAPI.dll", EntryPoint="getProcessStatus")]
		public static extern string GetProcessStatus(ref Response response, long lProcessID);
		
		[DllImport("WAPI.dll", EntryPoint="getProcesses")]
		public static extern string GetProcesses(ref Response response);
		
	}

	public class Application
	{
		
		[DllImport("WAPI.dll", EntryPoint="executeApi")]
		public static extern string ExecuteApi(string sApplicationApi, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="getApplicationForExtendedAttribute")]
		public static extern string GetApplicationForExtendedAttribute(string AttributeName, string AttributeValue, ref Response response);
	
		[DllImport("WAPI.dll", EntryPoint="getApplications")]
		public static extern string GetApplications(ref Response response);

		/// <summary>
		/// Start every application of type EXECUTABLE known to the workflow engine
		/// </summary>
		public static void RunAllApplications(ref Response response){
		
			// The application list is fetched into a local Response, which is copied to the caller
			// only on failure; after success the caller's response stays as it was.
			Response appResponse = new Response();

			string sXMLApplications = GetApplications(ref appResponse);

			if (appResponse.iCode != (int) Response.CODE.EXECUTED)
			{
				response = appResponse;
				return;
			}

			ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplications xmlApplications = new ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplications();
			// The engine returns the applications as an XML string, and they are parsed before
			// being walked by index.
			xmlApplications.Parse(sXMLApplications);
			ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplication xmlApplication = null;

			// The base directory ends in a backslash so names can be appended directly. With
			// WF_HOME set to C:\WF this gives C:\WF\bin\.
			string sWFHOME = System.Environment.GetEnvironmentVariable("WF_HOME") + @"\bin\";

			for (int i = 0; i< xmlApplications.Count; i++)
			{			
				xmlApplication = (ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplication) xmlApplications[i];
					
				// Only entries whose Type is exactly EXECUTABLE are started; with LibraryFile
				// Mailer the program path is C:\WF\bin\Mailer.EXE and the bin directory is also
				// passed to the launcher.
				if(xmlApplication.Type == "EXECUTABLE")
					bOSdotNET.Microsoft.Windows.ProcessHandler.Start(xmlApplication.LibraryFile, sWFHOME + xmlApplication.LibraryFile + ".EXE", sWFHOME, true);
			}
		}

		/// <summary>
		/// Does the same launching as the other overload but on a list the caller has already
		/// parsed, so it makes no engine call and reports nothing through a Response.
		/// </summary>
		public static void RunAllApplications(ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplications xmlApplications)
		{
		
			ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplication xmlApplication = null;

			string sWFHOME = System.Environment.GetEnvironmentVariable("WF_HOME") + @"\bin\";

			for (int i = 0; i< xmlApplications.Count; i++)
			{			
				xmlApplication = (ElraVan.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplication) xmlApplications[i];
					
				if(xmlApplication.Type == "EXECUTABLE")
					bOSdotNET.Microsoft.Windows.ProcessHandler.Start(xmlApplication.LibraryFile, sWFHOME + xmlApplication.LibraryFile + ".EXE", sWFHOME, true);
			}


		}
	}

	public class Role
	{
		[DllImport("WAPI.Dll", EntryPoint="getRoles")]
		public static extern string GetRoles(ref Response response);
			
		[DllImport("WAPI.Dll", EntryPoint="getRolesBykey")]
		public static extern string GetRolesByKey(string sRoleKey, ref Response response);
			
		[DllImport("WAPI.Dll", EntryPoint="createRole")]
		public static extern void CreateRole(string sRole, ref Response response);
		
		[DllImport("WAPI.Dll", EntryPoint="updateRole")]
		public static extern void UpdateRole(string sRole, ref Response response);
		
		[DllImport("WAPI.Dll", EntryPoint="deleteRole")]
		public static extern void DeleteRole(string sRoleKey, ref Response response);
		
		[DllImport("WAPI.Dll", EntryPoint="addUserToRole")]
		public static extern void AddUserToRole(string sUser, string sRoleKey, ref Response response);
			
		[DllImport("WAPI.Dll", EntryPoint="removeUserFromRole")]
		public static extern void RemoveUserFromRole(string User, string sRoleKey, ref Response response);
			
		[DllImport("WAPI.Dll", EntryPoint="getRolesByUser")]
		public static extern string GetRolesByUser(string sUserKey, ref Response response);
			
		/// <summary>
		/// Decides whether sUser holds the grant type sGrantType by walking every grant of that
		/// type in order. An enabled grant (Enabled is YES) that lists the user directly returns
		/// true at once. One whose roles do not contain the user returns false at once. One whose
		/// roles do contain the user lets the loop go on. Any other Enabled value is a denying
		/// grant: listing the user directly returns false at once, and membership through one of
		/// its roles only marks the user as denied. With no grant of the type the result is true.
		/// </summary>
		public static bool CheckGrant(ElraVan.WorkflowEngine.DataModel.Common.XMLGrants xmlGrants, string sUser, string sGrantType){

			ElraVan.WorkflowEngine.DataModel.Common.XMLGrant grant = null;
			// bCanUse starts true and is only ever set to true again, so the final answer is
			// decided by bCanNotUse alone.
			bool bCanUse = true;
			bool bCanNotUse = false;

			for (int iGrant = 0; iGrant < xmlGrants.Count; iGrant++)
			{
				
				grant = (ElraVan.WorkflowEngine.DataModel.Common.XMLGrant) xmlGrants[iGrant];
				// Type and Enabled are compared with ==, an exact, case-sensitive match, so an
				// Enabled of yes counts as a denying grant.
				if (grant.Type == sGrantType)
				{
					if (grant.Enabled == "YES")
					{
						try{
							// Lookup is signalled by exception: GetUser throwing UserNotFound is
							// the not-listed path, and a normal return means the user is listed
							// directly.
							grant.XMLUsers.GetUser(sUser);
							return true;

						}catch(ElraVan.WorkflowEngine.DataModel.Exception.UserNotFound)
						{
							//it's editor try with role

							bool bUserNotFound = true;
							
							ElraVan.WorkflowEngine.DataModel.WorkflowParticipantsData.XMLRole grantRole = null;
							// Each role key is resolved through the engine to get the role's
							// current member list. Two roles listing the user simply clear
							// bUserNotFound twice.
							for (int iGrantRole = 0; iGrantRole < grant.XMLRoles.Count; iGrantRole++)
							{
								grantRole = (ElraVan.WorkflowEngine.DataModel.WorkflowParticipantsData.XMLRole) grant.XMLRoles[iGrantRole];

								Response response = new Response();
								string sXMLRole = GetRolesByKey(grantRole.Key, ref response);
								// A role whose lookup does not return EXECUTED is skipped
								// silently, which counts the same as the user not being in it.
								if (response.iCode == (int) Response.CODE.EXECUTED) 
								{																						
									ElraVan.WorkflowEngine.DataModel.WorkflowParticipantsData.XMLRole xmlRole = new ElraVan.WorkflowEngine.DataModel.WorkflowParticipantsData.XMLRole();
									xmlRole.Parse(sXMLRole);

									try
									{									
										xmlRole.XMLUsers.GetUser(sUser);		
										bCanUse = true;
										bUserNotFound = false;
									}
									catch(ElraVan.WorkflowEngine.DataModel.Exception.UserNotFound)
									{
									}
							
								}
							}
							// Membership through a role does not return true here; the loop moves
							// on, so a later denying grant can still make the result false.
							if (bUserNotFound)
								return false;
						}
					}else
					{
						// For a denying grant, direct listing ends the check with false even if an
						// earlier enabled grant was satisfied through a role.
						try{
							grant.XMLUsers.GetUser(sUser);
							return false;
						}catch(ElraVan.WorkflowEngine.DataModel.Exception.UserNotFound)
						{
							//it's editor try with role
							
							ElraVan.WorkflowEngine.DataModel.WorkflowParticipantsData.XMLRole grantRole = null;
							// Role membership under a denying grant is collected rather than
							// returned. For example, an enabled grant via role R followed by a
							// denying grant via role S, with the user in both, ends with
							// bCanNotUse true and a false result.
							for (int iGrantRole = 0; iGrantRole < grant.XMLRoles.Count; iGrantRole++)
							{
								grantRole = (ElraVan.WorkflowEngine.DataModel.WorkflowParticipantsData.XMLRole) grant.XMLRoles[iGrantRole];

								Response response = new Response();
								string sXMLRole = GetRolesByKey(grantRole.Key, ref response);
								if (response.iCode == (int) Response.CODE.EXECUTED) 
								{																						
									ElraVan.WorkflowEngine.DataModel.WorkflowParticipantsData.XMLRole xmlRole = new ElraVan.WorkflowEngine.DataModel.WorkflowParticipantsData.XMLRole();
									xmlRole.Parse(sXMLRole);

									try
									{
										xmlRole.XMLUsers.GetUser(sUser);
										// Once set, this flag is never cleared, so any matching
										// denying role anywhere in the list makes the final result
										// false.
										bCanNotUse = true;
									}
									catch(ElraVan.WorkflowEngine.DataModel.Exception.UserNotFound)
									{
									}								
								}
							}
						}
					}
						
				}
			}

			// Reached only when no grant returned early, so this is true unless a denying grant
			// reached the user through a role.
			return bCanUse && !bCanNotUse;
		}	
	}

	public class Activity
	{
		[DllImport("WAPI.Dll", EntryPoint="setActivityAttributes")]
		public static extern string SetActivityAttributes(string xmlActivity,  string xmlAttributes, string sUser, ref Response response );
		
		[DllImport("WAPI.Dll", EntryPoint="getActivityAttributes")]
		public static extern string GetActivityAttributes(string xmlActivity, string sOwner, ref Response response);
		
		[DllImport("WAPI.Dll", EntryPoint="getAttributesFromActivity")]
		public static extern string GetAttributes(string sActivityName, ref Response response, long lProcessID);
		
		[DllImport("WAPI.Dll", EntryPoint="getActivityList")]
		public static extern string GetActivityList(string sUser, ref Response response);
		
		[DllImport("WAPI.Dll", EntryPoint="getAllActivityList")]
		public static extern string GetAllActivityList(string sUser, ref Response response);
		
		[DllImport("WAPI.Dll", EntryPoint="getAllMyActivityList")]
		public static extern string GetAllMyActivityList(string sUser, ref Response response);
		
		[DllImport("WAPI.Dll", EntryPoint="getActivityListByProcess")]
		public static extern string GetActivityListByProcess(ref Response response, string sUser,  long lProcessId);
		
		[DllImport("WAPI.Dll", EntryPoint="getActivitiesByProcess")]
		public static extern string GetActivitiesByProcess(ref Response response, long lProcessId);

		[DllImport("WAPI.dll", EntryPoint="acquireActivity")]
		public static extern void AcquireActivity(string xmlActivity, string sOwner, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="assignActivity")]
		public static extern void AssignActivity(string xmlActivity, string sOwner, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="getActivityLog")]
		public static extern string GetActivityLog(string xmlActivity, string sOwner, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="getActivityHistoryLog")]
		public static extern string GetActivityHistoryLog(string xmlActivity, string sOwner, ref Response response);
	}
	
	public class WorkItem
	{	
		[DllImport("WAPI.Dll", EntryPoint="setWorkItemAttributes")]
		public static extern string SetWorkItemAttributes(string xmlActivity, string xmlAttributes, string sOwner, ref Response response );

		[DllImport("WAPI.Dll", EntryPoint="getWorkItemAttributes")]
		public static extern string GetWorkItemAttributes(string xmlActivity, string sOwner, ref Response response);		
		
		[DllImport("WAPI.dll", EntryPoint="getWorkItemList")]
		public static extern string GetWorkItemList(string sOwner, ref Response response);
		
		[DllImport("WAPI.dll", EntryPoint="getWorkItemListByNotify")]
		public static extern string GetWorkItemListByNotify(string sOwner, ref Response response);
		
		[DllImport("WAPI.dll", EntryPoint="getWorkItemListNoRunning")]
		public static extern string GetWorkItemListNoRunning(string sOwner, ref Response response);	

		[DllImport("WAPI.dll", EntryPoint="getWorkItemListNoRunningByProcess")]
		public static extern string GetWorkItemListNoRunningByProcess(ref Response response, string sOwner, long lProcessID);
		
		[DllImport("WAPI.dll", EntryPoint="getWorkItemListRunningByProcess")]
		public static extern string GetWorkItemListRunningByProcess(ref Response response, string sOwner, long lProcessID);

		[DllImport("WAPI.dll", EntryPoint="getWorkItemListRunning")]
		public static extern string GetWorkItemListRunning(string sOwner, ref Response response);	

		[DllImport("WAPI.dll", EntryPoint="getWorkItemListRunningNoNotify")]
		public static extern string GetWorkItemListRunningNoNotify(string sOwner, ref Response response);	

		[DllImport("WAPI.dll", EntryPoint="getWorkItemListCompleted")]
		public static extern string GetWorkItemListCompleted(string sOwner, ref Response response);	

		[DllImport("WAPI.dll", EntryPoint="doWorkItem")]
		public static extern void DoWorkItem(string xmlActivity, string sOwner, ref Response response);
	
		[DllImport("WAPI.dll", EntryPoint="completeWorkItem")]
		public static extern void CompleteWorkItem(string xmlActivity, string sOwner, string sResultCode, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="completeWorkItemSynch")]
		public static extern void CompleteWorkItemSynch(string xmlActivity, string sOwner, string sResultCode, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="stopWorkItem")]
		public static extern void StopWorkItem(string xmlActivity, string sOwner, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="releaseWorkItem")]
		public static extern void ReleaseWorkItem(string xmlActivity, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="reassignWorkItem")]
		public static extern void ReassignWorkItem(string xmlActivity, string sOwner, ref Response response);

	}


	public class Session
	{

		public Session(){			
		}

		public const string WORKFLOWPROCESS_DIRECTORY="WorkflowProcesses";

		[DllImport("WAPI.dll", EntryPoint="InitSession")]
		public static extern IntPtr InitSession(ref Response response);

		[DllImport("WAPI.dll", EntryPoint="InitSessionWithTrace")]
		public static extern IntPtr InitSession(ref Response response, string sTraceName, int iTraceLevel);

		[DllImport("WAPI.dll", EntryPoint="EndSession")]
		public static extern IntPtr EndSession(ref Response response);
		
		[DllImport("WAPI.dll", EntryPoint="HelloWorld")]
		public static extern void HelloWorld();
		
		[DllImport("WAPI.dll", EntryPoint="HelloWorldMessage")]
		public static extern void HelloWorldMessage(ref Response response);
		
		[DllImport("WAPI.dll", EntryPoint="GetDirectory")]
		public static extern string GetDirectory(string sDirectory, ref Response response);
		
		[DllImport("WAPI.dll", EntryPoint="GetScenarioExecutionDirectory")]
		public static extern string GetScenarioExecutionDirectory(ref Response response);
		
		[DllImport("WAPI.dll", EntryPoint="GetScenarioDBDirectory")]
		public static extern string GetScenarioDBDirectory(ref Response response);

		/// <summary>
		/// Starts a native session without a trace file; the Response it fills is local and is
		/// dropped, so a failed start is not reported to the caller.
		/// </summary>
		public void Startup(){
			Response response = new Response();
			InitSession(ref response);
		}
	}
	
	public class DataTypeException : Exception
	{
		public DataTypeException()
		{
		}
	}

	public class DataTypes
	{
		[DllImport("WAPI.Dll", EntryPoint="getDataType")]
		public static extern string GetDataTypes(string sDataType, ref Response response);

		public DataTypes(){
		}

		/// <summary>
		/// Reads DataTypes.xml straight from disk instead of asking the engine. It shares a name
		/// with the native GetDataTypes import and differs only in parameters.
		/// </summary>
		public static string GetDataTypes(ref Response response)
		{

			Response dirResponse = new Response();
			// The directory lookup's outcome is not checked, and the caller's response is never
			// written by this method; the result is whatever GetFileContent returns for the built
			// path.
			string sDir = Session.GetScenarioDBDirectory(ref dirResponse);
			// With a directory of C:\Scenario the file read is C:\Scenario\Common\DataTypes.xml.
			sDir += @"\Common\DataTypes.xml";

			return bOSdotNET.IO.FileSystem.GetFileContent(sDir, false);

		}


		/// <summary>
		/// Asks the engine for one data type by name and returns its enumeration values, for
		/// example the entries of a type named Priority.
		/// </summary>
		public static ElraVan.WorkflowEngine.DataModel.WorkflowDataTypes.XMLEnumerationValues GetValues(string sDataType2Search)
		{
		
			Response response = new Response();
			string sDataTypes = GetDataTypes(sDataType2Search, ref response);
			// Only a successful engine call is parsed; any other code becomes a DataTypeException
			// without the engine's message, since the local Response is discarded.
			if (response.iCode == (int) Response.CODE.EXECUTED)
			{
				ElraVan.WorkflowEngine.DataModel.WorkflowDataTypes.XMLDataType xmlDataType = new ElraVan.WorkflowEngine.DataModel.WorkflowDataTypes.XMLDataType();
				xmlDataType.Parse(sDataTypes);
				return xmlDataType.XMLEnumerationValues;
			}
			else
			{
				// The exception carries no details, so callers cannot tell an unknown data type
				// from another engine failure.
				throw new DataTypeException();
			}
		}

		/// <summary>
		/// Resolves a key to its display value in two steps, for example GetValue("Priority", "H")
		/// loads the Priority values and then returns the Value of the entry with key H.
		/// </summary>
		public static string GetValue(string sDataType, string sKey)
		{
			
			ElraVan.WorkflowEngine.DataModel.WorkflowDataTypes.XMLEnumerationValues xmlEnumerations = GetValues(sDataType);

			ElraVan.WorkflowEngine.DataModel.WorkflowDataTypes.XMLDataTypeValue xmlEnumValue = xmlEnumerations.GetValue(sKey);
			// A missing key throws the same DataTypeException as a failed type lookup, so callers
			// catch a single exception type for both cases.
			if (xmlEnumValue == null)
			{
				throw new DataTypeException();
			}

			return xmlEnumValue.Value;
		}

	}

	public class Report
	{
		[DllImport("WAPI.Dll", EntryPoint="getReports")]
		public static extern string GetReports(long lProcessID, ref Response response);
	}
	
	/// <summary>
	/// Every native call reports its outcome through this struct, passed by ref. The callers here
	/// read iCode CODE.EXECUTED (0) as success and any other value as failure.
	/// </summary>
	public struct Response
	{
		public enum CODE:int {EXECUTED=0};
		public int iCode;
		/// <summary>
		/// The managed helpers only test iCode; sMsg reaches the caller only when a whole failed
		/// Response is copied into the caller's.
		/// </summary>
		public string  sMsg;
	}

}
